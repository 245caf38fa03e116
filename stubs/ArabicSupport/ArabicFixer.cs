// Stand-in for the ArabicSupport plugin's ArabicFixer: joins Arabic letters into their presentation forms and orders each line for a left-to-right renderer.
using System.Globalization;
using System.Text;

namespace ArabicSupport
{
	public class ArabicFixer
	{
		// How many forms each letter has in Presentation Forms-B (1 isolated; 2 isolated, final;
		// 4 isolated, final, initial, medial), for U+0621..U+063A then U+0641..U+064A, in the order of U+FE80..U+FEF4.
		const string FormCounts = "12222424244444222244444444" + "4444444224";
		const string Mirrored = "()[]{}<>«»";
		static readonly int[] firstForm = new int[0x2A];
		static readonly int[] formCount = new int[0x2A];

		static ArabicFixer()
		{
			int form = 0xFE80;
			for (int i = 0; i < FormCounts.Length; i++)
			{
				int letter = i < 26 ? i : i + 6;
				formCount[letter] = FormCounts[i] - '0';
				firstForm[letter] = form;
				form += formCount[letter];
			}
		}

		/// Keeps the tashkeel and the Western digits.
		public static string Fix(string str)
		{
			return Fix(str, true, false);
		}

		public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
		{
			if (str == null || !HasArabicLetter(str))
				return str;
			var sb = new StringBuilder(str.Length);
			foreach (char c in str)
			{
				if (!showTashkeel && c >= '\u064B' && c <= '\u0652')
					continue;
				sb.Append(useHinduNumbers && c >= '0' && c <= '9' ? (char)(c - '0' + 0x0660) : c);
			}
			string[] lines = sb.ToString().Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				string line = lines[i];
				bool cr = line.EndsWith("\r");
				if (cr)
					line = line.Substring(0, line.Length - 1);
				lines[i] = (HasArabicLetter(line) ? Order(Shape(line)) : line) + (cr ? "\r" : "");
			}
			return string.Join("\n", lines);
		}

		// Forms of a base letter: 0 = not a joining Arabic letter; tatweel joins on both sides.
		static int Count(char c)
		{
			if (c == '\u0640')
				return 4;
			return c >= '\u0621' && c <= '\u064A' ? formCount[c - 0x621] : 0;
		}

		static bool IsMark(char c)
		{
			return CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark;
		}

		static bool IsRtl(char c)
		{
			return (c >= '\u0600' && c <= '\u06FF' && !char.IsDigit(c) && !IsMark(c))
				|| (c >= '\uFB50' && c <= '\uFDFF') || (c >= '\uFE70' && c <= '\uFEFC');
		}

		static bool IsLtr(char c)
		{
			return !IsRtl(c) && char.IsLetterOrDigit(c);
		}

		static bool HasArabicLetter(string s)
		{
			foreach (char c in s)
				if (Count(c) > 0 && c != '\u0640')
					return true;
			return false;
		}

		static int LamAlef(char c)
		{
			switch (c)
			{
				case '\u0622': return 0xFEF5;
				case '\u0623': return 0xFEF7;
				case '\u0625': return 0xFEF9;
				case '\u0627': return 0xFEFB;
				default: return 0;
			}
		}

		// Replaces each letter by its isolated, final, initial or medial form; marks are transparent to joining.
		static string Shape(string s)
		{
			var sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				int n = Count(c);
				if (n == 0 || c == '\u0640')
				{
					sb.Append(c);
					continue;
				}
				int p = i - 1;
				while (p >= 0 && IsMark(s[p]))
					p--;
				bool joinsPrev = p >= 0 && Count(s[p]) == 4;
				int j = i + 1;
				while (j < s.Length && IsMark(s[j]))
					j++;
				char next = j < s.Length ? s[j] : '\0';
				if (c == '\u0644' && LamAlef(next) != 0)
				{
					sb.Append((char)(LamAlef(next) + (joinsPrev ? 1 : 0)));
					sb.Append(s, i + 1, j - i - 1);
					i = j;
					continue;
				}
				bool joinsNext = n == 4 && Count(next) > 0;
				int form = joinsPrev && joinsNext ? 3 : joinsNext ? 2 : joinsPrev && n > 1 ? 1 : 0;
				sb.Append((char)(firstForm[c - 0x621] + form));
			}
			return sb.ToString();
		}

		// Visual order for a left-to-right renderer on a right-to-left line: read from the logical end,
		// Arabic (and neutrals) letter by letter with their marks after them and brackets mirrored,
		// runs of Latin letters and digits (with the neutrals between them) kept as they are.
		static string Order(string s)
		{
			var sb = new StringBuilder(s.Length);
			int i = s.Length - 1;
			while (i >= 0)
			{
				int b = i;
				while (b > 0 && IsMark(s[b]))
					b--;
				if (IsLtr(s[b]))
				{
					int start = b;
					for (int m = b - 1; m >= 0 && !IsRtl(s[m]); m--)
						if (IsLtr(s[m]))
							start = m;
					sb.Append(s, start, i - start + 1);
					i = start - 1;
					continue;
				}
				int k = Mirrored.IndexOf(s[b]);
				sb.Append(k >= 0 ? Mirrored[k ^ 1] : s[b]);
				sb.Append(s, b + 1, i - b);
				i = b - 1;
			}
			return sb.ToString();
		}
	}
}
