/*
 * Tests Duplication's name cleaning and search-pattern building, and its permutation and k-of-n
 * combination helpers. The class derives from Duplication so that it can call those static members
 * unqualified. The lists are static, and xunit builds a new instance for each test, so the
 * constructor resets all three before every test. Tests in the "duplication" collection do not run
 * in parallel with each other.
 */
using System;
using System.Collections;
using BeyondDuplicateCheck3;
using Xunit;

namespace Suite.Tests
{
	/// <summary>
	/// The name-variant rules. Duplication keeps its lists in static fields, so these tests share
	/// one collection and set the lists themselves.
	/// </summary>
	[Collection("duplication")]
	public class DuplicationTests : Duplication
	{
		public DuplicationTests()
		{
			// BOB repeats with three values. "INTL" has no '=', and together with the bare "=" and
			// the empty tail these are the malformed entries the first test expects to be skipped.
			RawShortHandList = "CORP=CORPORATION;BOB=ROBERT;BOB=BOBBY;BOB=BOBBIE;INTL;=;";
			RawAliasList = "SONS=SON";
			// The doubled semicolon leaves an empty entry in the ignored list.
			RawIgnoredList = "THE;;LTD;";
		}

		/// <summary>
		/// GetCombinations returns an ArrayList, so the cast to string[] throws if any element is
		/// not a string.
		/// </summary>
		private static string[] Variants(string text)
		{
			return (string[])GetCombinations(text).ToArray(typeof(string));
		}

		/// <summary>
		/// Flattens one object[] of strings into a single string, so that {A, B, C} compares as
		/// ABC.
		/// </summary>
		private static string Join(object objects)
		{
			return string.Join("", Array.ConvertAll((object[])objects, delegate(object o) { return (string)o; }));
		}

		[Fact]
		public void ListsKeepEveryValueOfARepeatedKeyAndSkipMalformedEntries()
		{
			// The order is the key's own forms, then each value with its trailing-space form, then
			// the key's dotted and spaced letter forms.
			Assert.Equal(new string[] { "BOB", "BOB %", "%(BOB)%", "ROBERT", "ROBERT %", "BOBBY", "BOBBY %", "BOBBIE", "BOBBIE %", "B.O.B%", "%B.O.B%", "B O B %", "%B O B %" }, Variants("Bob"));
			Assert.Equal(new string[] { "INTL", "INTL %", "%(INTL)%", "I.N.T.L%", "%I.N.T.L%", "I N T L %", "%I N T L %" }, Variants("intl"));
		}

		[Fact]
		public void TextIsCleanedBeforeVariantsAreBuilt()
		{
			Assert.Equal("IBM CORP", StripTextOfExtraSpaces("i b m   corp"));
			Assert.Equal("AB&C-D'E F", RemoveInvalidCharacters("A.B&C-D'E, F!"));
			Assert.Equal(Variants("Acme"), Variants("The Acme Ltd."));
			Assert.Equal(Variants("Acme Holdings"), Variants("Acme / Holdings"));
			// A name made only of ignored words leaves no variants at all.
			Assert.Empty(Variants("The Ltd"));
		}

		[Fact]
		public void OneShortWordGetsItsLiteralBracketedDottedAndSpacedForms()
		{
			Assert.Equal(new string[] { "IBM", "IBM %", "%(IBM)%", "I.B.M%", "%I.B.M%", "I B M %", "%I B M %" }, Variants("IBM"));
			// IBM's three letters add bracketed, dotted and spaced forms, while this longer word
			// gets only its literal and literal-plus-space forms.
			Assert.Equal(new string[] { "HEWLETTPACKARDS", "HEWLETTPACKARDS %" }, Variants("HewlettPackards"));
		}

		[Fact]
		public void AnAmpersandGivesEveryJoinerAndEachSideItsAliases()
		{
			string[] variants = Variants("Smith & Sons");
			Assert.Equal(18, variants.Length);
			// The count fixes how many joiner and alias combinations there are, and the joined
			// form comes first.
			Assert.Equal("%SMITH&SONS%", variants[0]);
			Assert.Contains("%SMITH and SONS%", variants);
			Assert.Contains("%SMITH + SON%", variants);
		}

		[Fact]
		public void AHyphenOrApostropheKeepsTheLongerSideAnchoredOnItsEnd()
		{
			Assert.Equal(new string[] { "HEWLETT", "HEWLETT%" }, Variants("Hewlett-Packard"));
			Assert.Equal(new string[] { "%NEILL", "%NEILL %" }, Variants("O'Neill"));
			Assert.Equal(new string[] { "O'BRIEN-SMITH", "O'BRIEN-SMITH %" }, Variants("O'Brien-Smith"));
		}

		[Fact]
		public void TwoWordsAreSearchedAsAPhraseLooselyWhenLongAndExactlyWhenShort()
		{
			Assert.Equal(new string[] { "%ACME% HOLDINGS%", "ACME% HOLDINGS%", "%ACME% HOLDINGS" }, Variants("Acme Holdings"));
			Assert.Equal(new string[] { "% AB CDE %", "AB CDE %", "% AB CDE", "%(AB CDE)%" }, Variants("AB CDE"));
		}

		[Fact]
		public void ThreeOrMoreWordsUseTheFirstThreeCutToThreeLetters()
		{
			// Only the first three words are used, each cut to at most three letters, so "Ma"
			// stays whole and "Corp" is dropped.
			Assert.Equal(new string[] { "INT% BUS% MA%", "% INT% BUS% MA%" }, Variants("International Business Ma Corp"));
		}

		[Fact]
		public void AddPermutationsGivesEveryOrderOfEachArrayInLexicographicOrder()
		{
			ArrayList list = new ArrayList();
			list.Add(new string[] { "A", "B", "C" });
			list.Add(new string[] { "X" });
			ArrayList orders = AddPermutations(list);

			string[] joined = new string[orders.Count];
			for (int i = 0; i < orders.Count; i++)
				joined[i] = Join(orders[i]);
			Assert.Equal(new string[] { "ABC", "ACB", "BAC", "BCA", "CAB", "CBA", "X" }, joined);
		}

		[Fact]
		public void CombinationsGiveEachKOfNInLexicographicOrderAndNoneWhenKIsTooLarge()
		{
			// Four items taken two at a time give C(4,2) = 6 pairs.
			Combinatorial.Combinations pairs = new Combinatorial.Combinations(new string[] { "A", "B", "C", "D" }, 2);
			ArrayList found = new ArrayList();
			while (pairs.MoveNext())
				found.Add(Join(pairs.Current));
			Assert.Equal(new object[] { "AB", "AC", "AD", "BC", "BD", "CD" }, found.ToArray());

			// Reset starts again from the first pair, AB.
			pairs.Reset();
			Assert.True(pairs.MoveNext());
			Assert.Equal("A", ((object[])pairs.Current)[0]);
			// One item cannot fill a pair, so MoveNext is false at once. This overload takes an
			// ArrayList instead of an array.
			Assert.False(new Combinatorial.Combinations(new ArrayList(new string[] { "A" }), 2).MoveNext());
		}
	}
}
