using System;

/// <summary>
/// Splits text on any character in delimiters; runs of delimiters are skipped, never yielding empty
/// tokens.
/// </summary>
public class StringTokenizer {

	private int currentPosition;
	private int maxPosition;
	private string text;
	private string delimiters;

	public StringTokenizer (string text, string delimiters) {
		this.text = text;
		this.delimiters = delimiters;
		this.currentPosition = 0;
		// Fixed at construction; text is not re-read for length later.
		this.maxPosition = text.Length;
	}

	// Advances the current position past any delimiter characters.
	private void skipDelimiters () {
		while (currentPosition < maxPosition && delimiters.IndexOf (text [currentPosition]) >= 0) {
			currentPosition++;
		}
	}

	// Tests if there are more tokens available from this tokenizer's string.  If this method returns true, then a subsequent call to nextToken with no argument will successfully return a token.  Returns true if and only if there is at least one token in the string after the current position; false otherwise.
	public bool hasMoreTokens () {
		skipDelimiters ();
		return currentPosition < maxPosition;
	}

	// Returns the next token from this string tokenizer.
	public string nextToken () {
		skipDelimiters ();
		int start = currentPosition;
		while (currentPosition < maxPosition && delimiters.IndexOf (text[currentPosition]) < 0) {
			currentPosition++;
		}
		// Only reachable when no token remains; here currentPosition equals maxPosition, so
		// text[currentPosition] is out of range and throws.
		if (start == currentPosition && delimiters.IndexOf (text [currentPosition]) >= 0) {
			currentPosition++;
		}
		return text.Substring (start, currentPosition - start);
	}

	// Calculates the number of times that this tokenizer's nextToken method can be called before it generates an exception.  The current position is not advanced.
	public int countTokens () {
		int count = 0;
		int currpos = currentPosition;
		while (currpos < maxPosition) {
			while (currpos < maxPosition && delimiters.IndexOf (text [currpos]) >= 0) {
				currpos++;
			}
			if (currpos >= maxPosition) {
				break;
			}
			int start = currpos;

			while (currpos < maxPosition && delimiters.IndexOf (text [currpos]) < 0) {
				currpos++;
			}
			if (start == currpos && delimiters.IndexOf (text[currpos]) >= 0) {
				currpos++;
			}

			count++;
		}
		return count;
	}
}
