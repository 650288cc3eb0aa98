// Stand-in for the Facebook SDK: only its namespace, which VehicleController names in a using.
namespace Facebook.Unity
{
}
