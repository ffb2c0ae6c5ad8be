/*
 * Declares updating properties from a given object of type ClassType.
 */
namespace Phoenix.Core
{
  public interface IUpdateProperties<ClassType>
  {
    void UpdateProperties(ClassType obj);
  }
}
