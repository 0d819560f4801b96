namespace DataModelImplements
{
    using DataModel;
    using System;
    using System.Linq;

    public class TextService : ITextService
    {
        /// <summary>
        /// Checks a player's name with the surrounding white space removed: SHORT below the constant
        /// master's minimum length, NGWORD when it holds a banned word in any case, else OK.
        /// </summary>
        public ITextStatusResult GetNamingStatus(string name)
        {
            string finalText = name.Trim();
            string ngWord = G.ngWordMRepos.FirstOrDefault(word => finalText.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0);
            TextStatus status = finalText.Length < G.constant.NAME_MIN_LENGTH ? TextStatus.SHORT : ngWord != null ? TextStatus.NGWORD : TextStatus.OK;
            return new TextStatusResult(finalText, status, ngWord);
        }
    }
}
