/*
 * Keeps CallerData entries in a CollectionBase list, with typed add and indexed access, removal by
 * index that ignores bad indexes, and lookup of a caller's name by exact phone number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace NorraRo
{
   public class CallerCollection:CollectionBase
    {
        public void Add(CallerData caller)
        {
            this.List.Add(caller);
         }
        /// <summary>
        /// An index outside 0..Count-1 is ignored rather than throwing.
        /// </summary>
        public void Remove(int index)
        {
            if (index >= 0 && index < this.Count)
            {
                this.List.RemoveAt(index);
            }
        }
        /// <summary>
        /// Returns the first match in insertion order, or an empty string when no entry matches.
        /// </summary>
        public string GetNameByPhone(string phone)
        {
            foreach (CallerData data in List)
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
            return (CallerData)List[index];
        }
    }
}
