/*
 * String helpers that reshape database identifiers into code and display names. They strip a
 * trailing "Id", lower the first letter, split camel case with spaces or hyphens, and switch
 * between singular and plural through the Entity Framework design-time PluralizationService. They
 * also test a name for an "Id", "Name" or "Description" suffix; TableMethods relies on the last
 * two of these checks.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.Entity.Design.PluralizationServices;
using System.Globalization;

namespace Sharpener.Helper
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Compares the last two characters ordinally, so "CustomerId" gives "Customer" while
        /// "CustomerID" comes back unchanged; a string shorter than two characters makes Substring
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        public static string ToRelativeName(this string s)
        {
            if (s.Substring(s.Length - 2, 2) == "Id")
            {
                return s.Substring(0, s.Length - 2);
            }
            else
                return s;
        }

        public static string ToVariableCase(this string s)
        {
            // Only the first character is lowered, so "OrderDate" becomes "orderDate"; an empty
            // string throws on the index.
            return char.ToLowerInvariant(s[0]) + s.Substring(1);
        }

        public static string ToProperName(this string s)
        {
            if (string.IsNullOrWhiteSpace(s))
                return string.Empty;
            StringBuilder sb = new StringBuilder(s.Length * 2);
            sb.Append(s[0]);
            for (int i = 1; i < s.Length; i++)
            {
                // A space goes before each capital unless one is already there, so "OrderDate"
                // gives "Order Date", while consecutive capitals are each split ("ID" gives "I
                // D").
                if (char.IsUpper(s[i]) && s[i - 1] != ' ')
                    sb.Append(' ');
                sb.Append(s[i]);
            }
            return sb.ToString();
        }

        public static string ToJavascriptVariableName(this string s)
        {
            if (string.IsNullOrWhiteSpace(s))
                return string.Empty;
            StringBuilder sb = new StringBuilder(s.Length * 2);
            sb.Append(s[0]);
            for (int i = 1; i < s.Length; i++)
            {
                if (char.IsUpper(s[i]) && s[i - 1] != '-')
                    sb.Append('-');
                sb.Append(s[i]);
            }
            // Lowercasing runs after the hyphens are placed, so capitals are still visible to the
            // loop: "OrderDate" gives "order-date".
            return sb.ToString().ToLower();
        }

        public static string ToSingular(this string s)
        {
            // A new service is built on every call from the current thread culture.
            PluralizationService pluralizationService = PluralizationService.CreateService(CultureInfo.CurrentCulture);
            // Words the service already treats as singular pass through unchanged; ToPlural
            // mirrors this check.
            if (pluralizationService.IsPlural(s))
            {
                return pluralizationService.Singularize(s);
            }
            else return s;
        }

        public static string ToPlural(this string s)
        {
            PluralizationService pluralizationService = PluralizationService.CreateService(CultureInfo.CurrentCulture);
            if (pluralizationService.IsSingular(s))
            {
                return pluralizationService.Pluralize(s);
            }
            else return s;
        }

        public static bool IsId(this string s)
        {
            // Same suffix test as ToRelativeName, with the same throw for strings under two
            // characters, unlike IsName and IsDescription, whose EndsWith simply returns false.
            if (s.Substring(s.Length - 2, 2) == "Id")
            {
                return true;
            }
            else
                return false;
        }

        public static bool IsName(this string s)
        {
            if (s.EndsWith("Name", StringComparison.Ordinal))
            {
                return true;
            }
            else
                return false;
        }

        public static bool IsDescription(this string s)
        {
            if (s.EndsWith("Description", StringComparison.Ordinal))
            {
                return true;
            }
            else
                return false;
        }
    }
}
