/*
 * Identifier, model name and model key of a product.
 */
namespace Phoenix.Core.Domain.Entities.API.Equipment
{
  public sealed class ProductModel
  {
    public string Id { get; set; }
    public string Model { get; set; }
    public string ModelKey { get; set; }
  }
}
