/*
 * Joins the items of arrays, lists, dictionaries and sorted lists into one string, with a
 * caller-given separator between items. Each method first checks its argument with
 * GoodValue.Assert and then builds the text in a StringBuilder. The methods share no state, so
 * they can be called in any order. For dictionaries and sorted lists, the separator goes between
 * key and value, and each entry gets its own line.
 */
using System.Collections.Generic;
using System.Text;

namespace GalroTec
{
	public class CollectionToString
	{
		public static string ArrayToString<T>(T[] recordArray, string delimitor)
		{
			GoodValue.Assert(recordArray != null);
			StringBuilder sb = new StringBuilder();
			for (int index = 0; index < recordArray.Length; index++)
			{
				// The separator goes before every item except the first, so {1,2,3} with "," gives
				// "1,2,3", and an empty array gives "".
				if (index != 0)
				{
					sb.Append(delimitor);
				}
				sb.Append(recordArray[index]);
			}
			return sb.ToString();
		}
		public static string ListToString<T>(IList<T> list, string delimitor)
		{
			GoodValue.Assert(list != null);
			StringBuilder sb = new StringBuilder();
			if (list != null && list.Count > 0)
			{
				// The first item is turned to text with ToString, so a null first item throws
				// here; later null items become empty text through string concatenation.
				sb.Append(list[0].ToString());
				for (int index = 1; index < list.Count; index++)
				{
					sb.Append(delimitor + list[index]);
				}
			}
			return sb.ToString();
		}
		public static string DictionaryToString<T0, T1>(Dictionary<T0, T1> dictionary, string delimitor)
		{
			GoodValue.Assert(dictionary != null);
			StringBuilder sb = new StringBuilder();
			if (dictionary != null && dictionary.Count > 0)
			{
				foreach (KeyValuePair<T0, T1> element in dictionary)
				{
					// Line breaks go only between entries, so {a:1,b:2} with "=" gives
					// "a=1\r\nb=2" with no trailing newline.
					if (sb.Length != 0)
					{
						sb.Append("\r\n");
					}
					sb.Append(element.Key + delimitor + element.Value);
				}
			}
			return sb.ToString();
		}

		public static string DictionaryKeysToString<T0, T1>(Dictionary<T0, T1>.KeyCollection keys, string delimitor)
		{
			GoodValue.Assert(keys != null);
			StringBuilder sb = new StringBuilder();
			bool isFirst;
			if (keys != null && keys.Count > 0)
			{
				// A KeyCollection has no indexer, so a flag marks the first key instead of
				// starting the loop at index 1.
				isFirst = true;
				foreach (T0 key in keys)
				{
					if (isFirst)
					{
						sb.Append(key.ToString());
						isFirst = false;
					}
					else
					{
						sb.Append(delimitor + key);
					}
				}
			}
			return sb.ToString();
		}

		public static string DictionaryValuesToString<T0, T1>(Dictionary<T0, T1>.ValueCollection values, string delimitor)
		{
			GoodValue.Assert(values != null);
			StringBuilder sb = new StringBuilder();
			bool isFirst;
			if (values != null && values.Count > 0)
			{
				isFirst = true;
				foreach (T1 value in values)
				{
					if (isFirst)
					{
						sb.Append(value.ToString());
						isFirst = false;
					}
					else
					{
						sb.Append(delimitor + value);
					}
				}
			}

			return sb.ToString();
		}

		public static string SortedListToString<T0, T1>(SortedList<T0, T1> sortedList, string delimitor)
		{
			GoodValue.Assert(sortedList != null);
			StringBuilder sb = new StringBuilder();
			if (sortedList != null && sortedList.Count > 0)
			{
				foreach (KeyValuePair<T0, T1> element in sortedList)
				{

					// AppendLine ends every entry with Environment.NewLine, the last one too, and
					// entries come out in key order.
					sb.AppendLine(element.Key + delimitor + element.Value);
				}
			}
			return sb.ToString();
		}
	}
}
