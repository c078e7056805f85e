/*
 * Stand-in for the SgLib namespace, which no registry serves: three of the game's scripts import it
 * and use none of its members.
 */
namespace SgLib
{
    internal static class Placeholder { }
}
