/*
 * Generates business names for the style and category chosen on the settings screen.
 * SpecificPrepare copies those two values in, loads fonts and runs InitData and then
 * GenerateResults. The three Add*Result overrides each build one name for their style and append
 * it through AddResult. They share random, the keyword sets, the brandNames list with its skip
 * cursor, suffixes and usedRhymedWords. Brandable names walk a reshuffled list, compound words
 * rhyme, merge or wrap a keyword in a suffix pattern, and evocative names pair two keywords of
 * differing word types.
 */
using BusinessNameGenerator.Model;
using BusinessNameGenerator.Model.Common;
using Microsoft.Extensions.Logging;
using MvvmCross.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BusinessNameGenerator.Core.ViewModels
{
    public class BrandGeneratorViewModel : BaseGeneratorViewModel<GeneratorSettingsModel>
    {
        


        public BrandGeneratorViewModel(ILoggerFactory logProvider
                                  , IMvxNavigationService navigationService)
            : base(logProvider
                   , navigationService)
        {
           
        }

 

        /// <summary>
        /// Style, Category and fonts are assigned before InitData and GenerateResults run, and
        /// InitData runs before GenerateResults.
        /// </summary>
        public override void SpecificPrepare(GeneratorSettingsModel parameter)
        {
            Style = parameter.Style;
            Category = parameter.Category;
            fonts = Helper.GetFonts();
            InitData();
            GenerateResults();
        }

        protected override void AddBrandableResult(ref List<ResultModel> results)
        {
         

            // skip is a cursor into brandNames. Once it passes the end, the list is reshuffled by
            // sorting on fresh Guids and the cursor restarts, so with 3 names calls read indexes
            // 0, 1, 2, then reshuffle and read 0 again.
            if (skip >= brandNames.Count)
            {
                brandNames = brandNames.OrderBy(x => Guid.NewGuid()).ToList();
                skip = 0;
            }

            // skip++ reads the current position and then advances; an empty brandNames gives
            // FirstOrDefault a null name.
            AddResult(Style.Brandable, brandNames.Skip(skip++).FirstOrDefault(), string.Empty, ref results);
        }

        protected override void AddCompoundWordsResult(ref List<ResultModel> results)
        {

            // When category keywords exist, the base word comes from them about 80% of the time,
            // otherwise from the general keywords.
            string firstWord = random.NextDouble() < 0.8 && categoryKeywords != null ? GetRandomKeywords(categoryKeywords).OrderBy(x => Guid.NewGuid()).FirstOrDefault() : GetRandomKeywords(keywords).OrderBy(x => Guid.NewGuid()).FirstOrDefault();

            // Independent draws make the split: half the time the word is combined with another
            // keyword, and within that half about 33% rhyme, 0.67 × 0.66 ≈ 44% take the mergeable
            // branch and the remaining ≈23% use a plain merge.
            if (random.NextDouble() < 0.5)
            {
                // First word is changed to another word
                if (random.NextDouble() < 0.33)
                {
                    bool rhymed = false;

                    // Candidates exclude firstWord itself, so a word never rhymes with itself.
                    var rhymingWords = Helper.FindRhymingWords(firstWord, GetRandomKeywords(keywords).Where(x => x != firstWord).ToList());

                    if (rhymingWords.Any())
                    {
                        string word = rhymingWords.OrderBy(x => Guid.NewGuid()).First();

                        // The shorter word goes first, for example "bee" and "tree" give
                        // "beetree"; equal lengths put the candidate first.
                        string rhymedWord = firstWord.Length < word.Length ? firstWord + word : word + firstWord;
                        // Once a joined rhyme is recorded here it is not produced again, and a
                        // repeat falls through to MergeWords.
                        if (!usedRhymedWords.Contains(rhymedWord))
                        {
                            firstWord = rhymedWord;
                            usedRhymedWords.Add(rhymedWord);
                            rhymed = true;
                        }
                    }

                    if (!rhymed)
                    {
                        // Merges a random other keyword (passed first) with firstWord; this needs
                        // at least one keyword different from firstWord.
                        firstWord = Helper.MergeWords(GetRandomKeywords(keywords)
                                                        .Where(x => x != firstWord)
                                                        .OrderBy(x => Guid.NewGuid())
                                                        .First(), firstWord);
                    }
                }
                // First word is merged with random other word
                else if (random.NextDouble() < 0.66)
                {
                    var mergableWords = Helper.FindMergableWords(firstWord, GetRandomKeywords(keywords).Where(x => x != firstWord).ToList(), true);

                    if (mergableWords.Any())
                    {
                        // A random mergeable candidate replaces the base word outright.
                        firstWord = mergableWords.OrderBy(x => Guid.NewGuid()).First();
                    }
                    // no similar word, merge it with the first one
                    else if (random.NextDouble() < 0.5)
                    {
                        // With no mergeable candidates, a fresh 50% draw retries the
                        // rhyme-then-merge sequence used above; otherwise a plain merge follows.
                        bool rhymed = false;

                        var rhymingWords = Helper.FindRhymingWords(firstWord, GetRandomKeywords(keywords).Where(x => x != firstWord).ToList());

                        if (rhymingWords.Any())
                        {
                            string word = rhymingWords.OrderBy(x => Guid.NewGuid()).First();

                            string rhymedWord = firstWord.Length < word.Length ? firstWord + word : word + firstWord;
                            if (!usedRhymedWords.Contains(rhymedWord))
                            {
                                firstWord = rhymedWord;
                                usedRhymedWords.Add(rhymedWord);
                                rhymed = true;
                            }
                        }

                        if (!rhymed)
                        {
                            firstWord = Helper.MergeWords(GetRandomKeywords(keywords)
                                                            .Where(x => x != firstWord)
                                                            .OrderBy(x => Guid.NewGuid())
                                                            .First(), firstWord);
                        }
                    }
                    else
                    {
                        firstWord = Helper.MergeWords(GetRandomKeywords(keywords)
                                                        .Where(x => x != firstWord)
                                                        .OrderBy(x => Guid.NewGuid())
                                                        .First(), firstWord);

                    }
                }
                else
                {
                    firstWord = Helper.MergeWords(GetRandomKeywords(keywords)
                                                        .Where(x => x != firstWord)
                                                        .OrderBy(x => Guid.NewGuid())
                                                        .First(), firstWord);
                }
            }
            else
            {
                // '_' in a suffix pattern marks where the base word goes. Patterns whose second
                // character equals the word's last letter are skipped, so for "nova" any pattern
                // with 'a' second is excluded.
                var suffix = suffixes.Where(x => x[1] != firstWord.ToCharArray().Last()).OrderBy(x => Guid.NewGuid()).FirstOrDefault();
                // Replace substitutes the base word for every '_' in the chosen pattern.
                firstWord = suffix.Replace("_", firstWord);

            }

            AddResult(Style.CompoundWords, firstWord, string.Empty, ref results);
        }

        protected override void AddEvocativeResult(ref List<ResultModel> results)
        {
            // The first keyword comes from category keywords about 80% of the time when they
            // exist.
            KeywordModel keyWords = random.NextDouble() < 0.8 && categoryKeywords != null ? categoryKeywords : keywords;
            var keyWordPair = GetRandomKeyword(keyWords);


            string firstWord = keyWordPair.Key;
            string secondWord = string.Empty;
            // Drawn once here and used only to choose the second word's type in the switch below.
            double r = random.NextDouble();

            // The second word's source flips the odds: category keywords only about 20% of the
            // time.
            keyWords = random.NextDouble() < 0.2 && categoryKeywords != null ? categoryKeywords : keywords;

            // A verb is paired with a noun (r < 0.33), an adjective (r < 0.66) or another verb; a
            // noun with a verb or an adjective evenly; an adjective with a verb or a noun evenly.
            // Any other WordType leaves secondWord empty.
            switch (keyWordPair.Value)
            {
                case WordType.Verb:
                    secondWord = GetKeyword(keyWords, r < 0.33 ? WordType.Noun : (r < 0.66 ? WordType.Adjective : WordType.Verb));
                    break;
                case WordType.Noun:
                    secondWord = GetKeyword(keyWords, r < 0.5 ? WordType.Verb : WordType.Adjective);
                    break;
                case WordType.Adjective:
                    secondWord = GetKeyword(keyWords, r < 0.5 ? WordType.Verb : WordType.Noun);
                    break;
            }

            // Unlike the other styles, both parts are passed, and secondWord may be empty.
            AddResult(Style.Evocative, firstWord, secondWord, ref results);
        }
    }
}
