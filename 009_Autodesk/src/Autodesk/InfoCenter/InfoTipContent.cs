/*
 * Holds the four text parts of an info tooltip and splits the summary into alternating plain and
 * keyword runs for drawing. InfoToolTip stores one instance per control. Its summary layout turns
 * each run into InfoTipWord items and fills in font, position and width for each.
 */
using System;

namespace Autodesk.InfoCenter
{
    internal class InfoTipContent
    {
        /// <summary>
        /// Only the location is set and the other parts stay empty, so with no keyword the tooltip
        /// draws just this text as a single paragraph.
        /// </summary>
        public InfoTipContent(string location)
        {
            mLocation = location;
        }

        public InfoTipContent(string topicTitle, string summary, string location, string keyword)
        {
            mTopicTitle = topicTitle;
            mSummary = summary;
            mLocation = location;
            mKeyword = keyword;
        }

        private string mTopicTitle = "";
        private string mSummary = "";
        private string mLocation = "";
        private string mKeyword = "";

        public string Topic
        {
            get { return mTopicTitle; }
            set { mTopicTitle = value; }
        }

        public string Summary
        {
            get { return mSummary; }
            set { mSummary = value; }
        }

        public string Location
        {
            get { return mLocation; }
            set { mLocation = value; }
        }

        public string Keyword
        {
            get { return mKeyword; }
            set { mKeyword = value; }
        }

        public System.Collections.ArrayList SplitSummaryByKeyword()
        {
            // An empty summary yields no runs at all, whereas an empty keyword yields the whole
            // summary as one plain run.
            if (this.Summary == "") return new System.Collections.ArrayList();

            return SplitByKeyword(mSummary);
        }

        private System.Collections.ArrayList SplitByKeyword(string strContent)
        {
            System.Collections.ArrayList al = new System.Collections.ArrayList();
            InfoTipWord sw;
            if (this.Keyword == "")
            {
                sw = new InfoTipWord(this.Summary, false);
                al.Add(sw);
                return al;
            }

            int indexCurrent = 0;
            int idKeyword = -1;
            do
            {
                string strPart = "";
                InfoTipWord subLst = null;
                // Matching ignores case, but the keyword run is cut from the summary itself, so it
                // keeps the summary's casing. Example: summary "Open file and open" with keyword
                // "open" gives "Open" (keyword), " file and " (plain), "open" (keyword), then an
                // empty plain run, because the search from index 18 finds nothing and
                // Substring(18) is "".
                idKeyword = strContent.IndexOf(Keyword, indexCurrent, StringComparison.OrdinalIgnoreCase);
                if (idKeyword == -1)
                {
                    strPart = strContent.Substring(indexCurrent);
                    subLst = new InfoTipWord(strPart, false);
                    al.Add(subLst);
                    break;
                }
                else
                {
                    // Skips an empty plain run when the summary starts with the keyword or two
                    // matches touch.
                    if (idKeyword > indexCurrent)
                    {
                        strPart = strContent.Substring(indexCurrent, idKeyword - indexCurrent);
                        subLst = new InfoTipWord(strPart, false);
                        al.Add(subLst);
                    }
                    strPart = strContent.Substring(idKeyword, Keyword.Length);
                    subLst = new InfoTipWord(strPart, true);
                    al.Add(subLst);
                    indexCurrent = idKeyword + this.Keyword.Length;
                }
            } while (idKeyword != -1);

            return al;
        }
    }

    internal class InfoTipWord
    {
        /// <summary>
        /// mFont, mLocation and mWidth stay unset with the two-argument constructor; the summary
        /// layout fills them for each wrapped piece it places.
        /// </summary>
        public string mWord;
        public System.Drawing.Font mFont;
        public bool mKeyword;
        public System.Drawing.Point mLocation;
        public int mWidth;

        public InfoTipWord(string word, bool isKeyword)
        {
            mWord = word;
            mKeyword = isKeyword;
        }

        public InfoTipWord(string word, bool isKeyword, System.Drawing.Font font)
        {
            mWord = word;
            mKeyword = isKeyword;
            mFont = font;
        }

        public InfoTipWord(string word, bool isKeyword, System.Drawing.Font font, System.Drawing.Point location)
        {
            mWord = word;
            mKeyword = isKeyword;
            mFont = font;
            mLocation = location;
        }
    }
}
