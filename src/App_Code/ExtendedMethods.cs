// Namespace imported by Forms/FormColor.cs; nothing from it is used.
namespace OBLARIA.App_Code.ExtendedMethods
{
}
