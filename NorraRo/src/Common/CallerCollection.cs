/*
 * Keeps a list of caller records, each a phone number, name and line, and finds a caller's name by
 * an exact phone match. The two empty classes at the end re-expose base types from other
 * namespaces under this one.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    public class CallerCollection : System.Collections.CollectionBase
    {
        public void Add(CallerData caller)
        {
            this.List.Add(caller);
        }

        /// <summary>
        /// An index outside 0..Count-1 is ignored rather than thrown.
        /// </summary>
        public void Remove(int index)
        {
            if (index >= 0 && index < Count)
            {
                List.RemoveAt(index);
            }
        }

        /// <summary>
        /// Scans in insertion order and returns the first match's name, or an empty string when no
        /// phone matches.
        /// </summary>
        public string GetNameByPhone(string phone)
        {
            foreach (CallerData data in this.List)
            {
                if (data.PhoneNumber.Equals(phone))
                {
                    return data.Name;
                }
            }
            return string.Empty;
        }

        public CallerData item(int index)
        {
            return (CallerData)this.List[index];
        }
    }

    public class CallerData
    {
        public string PhoneNumber;
        public string Name;
        public int Line;
    }
    public class Globals : CommonBase.CNN { }
    public class GlobalFunctions : NorraRo.GlobalFunctions { }
}
