/*
 * Stores a string array under a current-user registry key as numbered values and reads it back.
 * Both methods build each value name by passing the index to nameFormat, so writer and reader must
 * use the same format.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Win32;

namespace Talvabex
{
    public class ComboBoxUtility
    {
        /// <summary>
        /// Writes values[i] under the name nameFormat formatted with i. For example, format
        /// "Item{0}" with three values writes Item0, Item1 and Item2. An empty key writes nothing,
        /// and names past the array's length keep whatever they held before.
        /// </summary>
        public static void setRegistryValues(string key, String[] values, string nameFormat)
        {
            if(string.IsNullOrEmpty(key))
            {
                return;
            }
            using(RegistryKey rkey = Registry.CurrentUser.CreateSubKey(key))
            {

                for(int i = 0; i <values.Length; i++)
                {
                    rkey.SetValue(string.Format(nameFormat, i), string.Format("{0}", values[i]));
                }
            }
        }

        public static string[] getRegistryValues(string key, int count, string nameFormat)
        {
            List<string> valueList = new List<string>();
            if(string.IsNullOrEmpty(key))
            {
                return valueList.ToArray();
            }
            RegistryKey rkey =null;

            try
            {
                rkey = Registry.CurrentUser.OpenSubKey(key);
                if(rkey == null)
                {
                    // A missing key opens as null, so it is created here; the loop below then
                    // reads defaults instead of failing.
                    rkey = Registry.CurrentUser.CreateSubKey(key);
                }
                // Reads indices 0 to count-1. Missing or empty entries are skipped, so gaps close
                // up and the result can be shorter than count.
                for(int i = 0; i <count; i++)
                {

                    string value = (string)rkey.GetValue(string.Format(nameFormat, i), string.Empty);
                    if(!string.IsNullOrEmpty(value))
                    {
                        valueList.Add(value);
                    }
                }
            }
            finally
            {
                if(rkey!=null) rkey.Close();
            }
            return valueList.ToArray();
        }
    }
}
