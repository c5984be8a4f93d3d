/// <summary>
/// Namespace imported by ActionResult, Fields and Missions; it holds no types of its own.
/// </summary>
namespace Shared
{
}
