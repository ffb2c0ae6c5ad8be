/*
 * Product data attached to equipment, with an external code and a nested product model.
 */
namespace Phoenix.Core.Domain.Entities.API.Equipment
{
  public sealed class Product
  {
    public string Id { get; set; }
    public string Title { get; set; }
    public string Key { get; set; }
    public int ExternalCode { get; set; }
    public ProductModel ProductModel { get; set; }
  }
}
