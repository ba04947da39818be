/*
 * Declares an empty DMMessages class with no members or state.
 */
using Kernel.Data;

namespace DataModel
{
    public class DMMessages
    {
    }
}
