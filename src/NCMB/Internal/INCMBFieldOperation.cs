/*
 * Contract with three operations: Encode to an object, combine with an earlier operation, and turn
 * an old value for a key on an NCMBObject into a new one.
 */
using System.Runtime.CompilerServices;

namespace NCMB.Internal
{
    /// <summary>
    /// ncmb Field operation.
    /// </summary>
	internal interface INCMBFieldOperation
    {
        object Encode();
        INCMBFieldOperation MergeWithPrevious(INCMBFieldOperation previous);
        object Apply(object oldValue, NCMBObject obj, string key);
    }
}
