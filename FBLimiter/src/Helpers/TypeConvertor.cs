using System.Collections.Generic;
using DorneBex;

namespace FBLimiter.Helpers
{
    public static class TypeConvertor
    {
        /// <summary>
        /// Extension method that builds a new list holding one AxiomBool array per input byte
        /// array, in the same order and with the same lengths; an empty input list yields an empty
        /// list.
        /// </summary>
        public static List<AxiomBool[]> ToListOfAxiomBoolArrays(this List<byte[]> inList)
        {
            List<AxiomBool[]> newList = new List<AxiomBool[]>();
            foreach (byte[] bInArray in inList)
            {
                AxiomBool[] abInArray = new AxiomBool[bInArray.Length];
                for (int i = 0; i < bInArray.Length; i++)
                {
                    // Only a zero byte becomes False; any nonzero byte, such as 1 or 255, becomes
                    // True.
                    abInArray[i] = bInArray[i] == 0 ? AxiomBool.False : AxiomBool.True;
                }
                newList.Add(abInArray);
            }
            return newList;
        }
    }
}
