// Part of the stand-in for the Unity engine: text layout types (TextGenerator, TextGenerationSettings, UICharInfo, UILineInfo, Font and text enums) with plain metrics.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

    public enum TextAnchor
    {
        UpperLeft = 0, UpperCenter = 1, UpperRight = 2,
        MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5,
        LowerLeft = 6, LowerCenter = 7, LowerRight = 8
    }

    public enum HorizontalWrapMode { Wrap = 0, Overflow = 1 }
    public enum VerticalWrapMode { Truncate = 0, Overflow = 1 }

    public class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
        public int fontSize { get; set; } = 14;
        /// <summary>
        /// lineHeight just echoes fontSize and dynamic is fixed at true, where Unity reads both
        /// from the font asset.
        /// </summary>
        public int lineHeight { get { return fontSize; } }
        public bool dynamic { get { return true; } }
        public Material material { get; set; }
        public string[] fontNames { get; set; } = Array.Empty<string>();
    }

    public struct UICharInfo
    {
        public Vector2 cursorPos;
        public float charWidth;
        // The character itself.
        public char charValue;
    }

    public struct UILineInfo
    {
        public int startCharIdx;
        public int height;
        public float topY;
        public float leading;
    }

    public struct TextGenerationSettings
    {
        public Font font;
        public Color color;
        public int fontSize;
        public float lineSpacing;
        public bool richText;
        public float scaleFactor;
        public FontStyle fontStyle;
        public TextAnchor textAnchor;
        public bool alignByGeometry;
        public bool resizeTextForBestFit;
        public int resizeTextMinSize;
        public int resizeTextMaxSize;
        public bool updateBounds;
        public VerticalWrapMode verticalOverflow;
        public HorizontalWrapMode horizontalOverflow;
        public Vector2 generationExtents;
        public Vector2 pivot;
        public bool generateOutOfBounds;

        public bool Equals(TextGenerationSettings other)
        {
            return font == other.font && color == other.color && fontSize == other.fontSize && lineSpacing == other.lineSpacing
                && richText == other.richText && scaleFactor == other.scaleFactor && fontStyle == other.fontStyle
                && textAnchor == other.textAnchor && alignByGeometry == other.alignByGeometry
                && resizeTextForBestFit == other.resizeTextForBestFit && resizeTextMinSize == other.resizeTextMinSize
                && resizeTextMaxSize == other.resizeTextMaxSize && updateBounds == other.updateBounds
                && verticalOverflow == other.verticalOverflow && horizontalOverflow == other.horizontalOverflow
                && generationExtents == other.generationExtents && pivot == other.pivot && generateOutOfBounds == other.generateOutOfBounds;
        }
    }

    // Plain metrics: every character is fontSize × 0.5 wide, every line fontSize × lineSpacing high;
    // lines break at '\n' and, when wrapping, at the extents' width.
    public sealed class TextGenerator
    {
        private static readonly Regex s_RichTag = new Regex(@"</?(b|i|size|color|material|quad)(=[^>]*)?>", RegexOptions.IgnoreCase);

        private readonly List<UICharInfo> m_Characters = new List<UICharInfo>();
        private readonly List<UILineInfo> m_Lines = new List<UILineInfo>();
        private string m_LastString;
        private TextGenerationSettings m_LastSettings;
        private bool m_HasGenerated;

        public TextGenerator() { }
        public TextGenerator(int initialCapacity) { }

        public IList<UICharInfo> characters { get { return m_Characters; } }
        public IList<UILineInfo> lines { get { return m_Lines; } }
        public Rect rectExtents { get; private set; }
        public int characterCount { get { return m_Characters.Count; } }
        /// <summary>
        /// Counts the end-of-text entry too, whereas Unity's visible count leaves it out.
        /// </summary>
        public int characterCountVisible { get { return m_Characters.Count; } }
        public int lineCount { get { return m_Lines.Count; } }
        public int fontSizeUsedForBestFit { get; private set; }

        internal static string StripRichText(string s) { return string.IsNullOrEmpty(s) ? string.Empty : s_RichTag.Replace(s, string.Empty); }

        public void Invalidate() { m_HasGenerated = false; }

        public bool Populate(string str, TextGenerationSettings settings)
        {
            str = str ?? string.Empty;
            if (m_HasGenerated && str == m_LastString && settings.Equals(m_LastSettings)) return true;
            m_LastString = str;
            m_LastSettings = settings;
            m_HasGenerated = true;
            Generate(settings.richText ? StripRichText(str) : str, settings);
            return true;
        }

        /// <summary>
        /// The context is ignored and no error is ever reported, while Unity logs generation errors
        /// against it.
        /// </summary>
        public bool PopulateWithErrors(string str, TextGenerationSettings settings, GameObject context) { return Populate(str, settings); }

        public float GetPreferredWidth(string str, TextGenerationSettings settings)
        {
            settings.horizontalOverflow = HorizontalWrapMode.Overflow;
            settings.verticalOverflow = VerticalWrapMode.Overflow;
            settings.updateBounds = true;
            Populate(str, settings);
            return rectExtents.width;
        }

        public float GetPreferredHeight(string str, TextGenerationSettings settings)
        {
            settings.verticalOverflow = VerticalWrapMode.Overflow;
            settings.updateBounds = true;
            Populate(str, settings);
            return rectExtents.height;
        }

        private void Generate(string text, TextGenerationSettings s)
        {
            m_Characters.Clear();
            m_Lines.Clear();
            // resizeTextForBestFit, scaleFactor, fontStyle and textAnchor have no effect here,
            // unlike Unity: text is never shrunk to fit, so fontSizeUsedForBestFit is just this
            // size, and every line starts at x = 0.
            int size = s.fontSize > 0 ? s.fontSize : (s.font != null ? s.font.fontSize : 14);
            fontSizeUsedForBestFit = size;
            float charWidth = size * 0.5f;
            float lineHeight = size * (s.lineSpacing > 0f ? s.lineSpacing : 1f);
            bool wrap = s.horizontalOverflow == HorizontalWrapMode.Wrap && s.generationExtents.x > 0f;
            // Wrapping breaks after a fixed count of characters, even inside a word, while Unity
            // breaks at word boundaries. With fontSize 20 and a width of 100, each line holds
            // (int)(100 / 10) = 10 characters.
            int perLine = wrap ? Math.Max(1, (int)(s.generationExtents.x / charWidth)) : int.MaxValue;
            int maxLines = int.MaxValue;
            if (s.verticalOverflow == VerticalWrapMode.Truncate && s.generationExtents.y > 0f)
                maxLines = Math.Max(1, (int)(s.generationExtents.y / lineHeight));

            int column = 0, longest = 0;
            StartLine(0, lineHeight);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c != '\n' && column >= perLine)
                {
                    if (m_Lines.Count >= maxLines) break;
                    StartLine(m_Characters.Count, lineHeight);
                    column = 0;
                }
                m_Characters.Add(new UICharInfo { cursorPos = new Vector2(column * charWidth, -(m_Lines.Count - 1) * lineHeight), charWidth = c == '\n' ? 0f : charWidth, charValue = c });
                if (c == '\n')
                {
                    if (m_Lines.Count >= maxLines) break;
                    StartLine(m_Characters.Count, lineHeight);
                    column = 0;
                    continue;
                }
                column++;
                longest = Math.Max(longest, column);
            }
            // The end-of-text position, as Unity reports one more character than the string holds.
            m_Characters.Add(new UICharInfo { cursorPos = new Vector2(column * charWidth, -(m_Lines.Count - 1) * lineHeight), charWidth = 0f });
            float width = longest * charWidth;
            float height = text.Length == 0 ? 0f : m_Lines.Count * lineHeight;
            rectExtents = new Rect(-s.pivot.x * width, -s.pivot.y * height, width, height);
        }

        private void StartLine(int start, float lineHeight)
        {
            m_Lines.Add(new UILineInfo { startCharIdx = start, height = (int)Math.Ceiling(lineHeight), topY = -m_Lines.Count * lineHeight, leading = 0f });
        }
    }
}
