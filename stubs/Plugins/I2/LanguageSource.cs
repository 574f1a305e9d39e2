// Replacement for I2 Localization's LanguageSource, TermData and Localize (plug-in): the translation table a scene holds and the term a text shows.
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
    public class LanguageSource : MonoBehaviour
    {
        // Filled as the scene's source would be: the language names, and each term's text per language in that order.
        public List<string> mLanguages = new List<string>();
        public List<TermData> mTerms = new List<TermData>();

        // The term's data, or null when the source has no such term (the game always asks for the exact term).
        public TermData GetTermData(string term, bool allowCategoryMistmatch)
        {
            return mTerms.Find(data => data.Term == term);
        }

        // The index of the language in mLanguages, or -1.
        public int GetLanguageIndex(string language, bool allowDiscartingRegion)
        {
            return mLanguages.IndexOf(language);
        }
    }

    public class TermData
    {
        public string Term;
        public string[] Languages = new string[0];
    }

    // On a text object: the term it shows.
    public class Localize : MonoBehaviour
    {
        public string mTerm;
    }
}
