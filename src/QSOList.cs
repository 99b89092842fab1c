/*
 * The shared in-memory list of every logged contact record.
 */
using System.Collections.Generic;

namespace ZalleDor
{
    public static class QSOList
    {
        public static List<VariablesQSORecord> QSOlist = new List<VariablesQSORecord>();
    }
}
