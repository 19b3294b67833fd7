// Stand-in for Boo.Lang, the UnityScript runtime library that no package registry serves: the
// converted scripts only name its namespace.
namespace Boo.Lang {
}
