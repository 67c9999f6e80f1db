/*
 * Matches text against a pattern where '*' stands for any run of characters and '?' for exactly
 * one, optionally ignoring case.
 */
using System;

internal static class WildcardMatcher
{
	public static bool IsMatch(string pattern, string text)
	{
		return IsMatch(pattern, text, false);
	}

	public static bool IsMatch(string pattern, string text, bool ignoreCase)
	{
		// A null pattern and "*.*" match anything.
		if (pattern == null || pattern == "*.*") {
			return true;
		}
		if (pattern.IndexOfAny(WildcardChars) == -1) {
			return string.Compare(text, pattern, ignoreCase) == 0;
		}
		if (ignoreCase) {
			pattern = pattern.ToLower();
			text = text.ToLower();
		}
		int textIndex = 0;
		int patternIndex = 0;
		// Matches the literal prefix up to the first '*'; e.g. "a?c" with "abc" ends with both
		// indexes at 3.
		for (; textIndex < text.Length && (patternIndex < pattern.Length && pattern[patternIndex] != '*'); textIndex++, patternIndex++) {
			if (pattern[patternIndex] != text[textIndex] && pattern[patternIndex] != '?') {
				return false;
			}
		}
		// No '*' was reached, so text and pattern must be the same length; "a?c" against "abcd"
		// fails here.
		if (patternIndex == pattern.Length) {
			return text.Length == pattern.Length;
		}
		int retryTextIndex = 0;
		int retryPatternIndex = 0;
		while (textIndex < text.Length) {
			if (patternIndex < pattern.Length && pattern[patternIndex] == '*') {
				if (patternIndex++ >= pattern.Length) {
					return true;
				}
				retryPatternIndex = patternIndex;
				retryTextIndex = textIndex + 1;
			}
			else {
				if (patternIndex < pattern.Length) {
					if (pattern[patternIndex] == text[textIndex] || pattern[patternIndex] == '?') {
						patternIndex++;
						textIndex++;
						continue;
					}
				}
				// On a mismatch, restart just after the last '*' and let it absorb one more text
				// character; "*.txt" against "a.txt" first fails at 'a', then retries from text
				// index 1 and matches.
				patternIndex = retryPatternIndex;
				textIndex = retryTextIndex++;
			}
		}
		// Once the text is used up, only trailing stars may remain in the pattern.
		for (; patternIndex < pattern.Length && pattern[patternIndex] == '*'; patternIndex++);
		return patternIndex >= pattern.Length;
	}

	private static readonly char[] WildcardChars = new char[]
	{
		'*',
		'?'
	};
}
