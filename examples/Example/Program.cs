/*
 * Runs five library jobs on fixed input and prints each result: an in-place sort of an ArrayList,
 * parsing a date and a time given as separate strings, joining a list with a separator, listing
 * the entries of a PatternTree, and an encrypt-then-decrypt round trip with one key. The steps
 * share no state, so any of them can be moved or removed alone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GalroTec;
using GalroTec.Misc;
using GalroTec.Trees;
using NSort;

namespace Example
{
    /// <summary>
    /// Calls a few of the libraries' jobs on input of its own and prints what they give.
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            ArrayList numbers = new ArrayList { 42, 7, 19, 3, 7, 25 };
            // Sort changes the list in place and returns nothing, so the next line prints the same
            // ArrayList, and the repeated 7 should appear twice.
            new QuickSorter().Sort(numbers);
            Console.WriteLine("Sorted: " + CollectionToString.ArrayToString(numbers.ToArray(), ", "));

            DateTime moment = DateTimeConverter.ToDateTime("2024/1/31", "9:30:5.25");
            Console.WriteLine("Parsed: " + moment.ToString(DateTimeFormatType.Complete));
            Console.WriteLine("Simple: " + moment.ToString(DateTimeFormatType.Simple));

            List<string> fruits = new List<string> { "apple", "pear", "plum" };
            Console.WriteLine("Joined: " + CollectionToString.ListToString(fruits, " | "));

            PatternTree<string> patterns = new PatternTree<string>(new[] { "hp", "mp" });
            patterns.AddNode(new[] { "hp=5", "mp=3" }, "healer");
            patterns.AddNode(new[] { "hp=9", "mp=1" }, "warrior");
            foreach (PatternAndMemoObject<string> pattern in patterns.GetAllPatternAndMemoList())
            {
                Console.WriteLine("Pattern: " + pattern);
            }

            string encrypted = SymmitricEncryption.EncryptString("Hello, GalroTec.", "secret");
            Console.WriteLine("Encrypted: " + encrypted);
            Console.WriteLine("Decrypted: " + SymmitricEncryption.DecryptString(encrypted, "secret"));
        }
    }
}
