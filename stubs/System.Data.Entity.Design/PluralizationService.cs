// Stands in for PluralizationService of the .NET Framework's System.Data.Entity.Design
// assembly, which Mono lacks: only the members Sharpener calls, handed on to Pluralize.NET.
using System.Globalization;
using Pluralize.NET;

namespace System.Data.Entity.Design.PluralizationServices
{
    public class PluralizationService
    {
        private readonly Pluralizer pluralizer = new Pluralizer();

        public static PluralizationService CreateService(CultureInfo culture)
        {
            // The culture is ignored here; the framework's service throws for non-English
            // cultures.
            return new PluralizationService();
        }

        public bool IsPlural(string word)
        {
            return this.pluralizer.IsPlural(word);
        }

        public bool IsSingular(string word)
        {
            return this.pluralizer.IsSingular(word);
        }

        public string Singularize(string word)
        {
            return this.pluralizer.Singularize(word);
        }

        public string Pluralize(string word)
        {
            return this.pluralizer.Pluralize(word);
        }
    }
}
