/// <summary>
/// The in-house SDK's namespace, which ResLoader imports; none of its types is used there.
/// </summary>
namespace DragonU3DSDK
{
}
