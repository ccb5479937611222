/*
 * Declares an empty class with no members, state or behavior.
 */
namespace DalteVel
{
    class global_design
    {
    }
}
