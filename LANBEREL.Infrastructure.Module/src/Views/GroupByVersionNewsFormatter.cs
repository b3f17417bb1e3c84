/*
 * Turns a set of update-news items into one text block per product version, newest version first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORDALOR.UpdateServiceProxy;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Infrastructure.Module.Views
{
    #region GroupByVersionNewsFormatter
    public sealed class GroupByVersionNewsFormatter : INewsFormatter
    {
        /// <summary>
        /// Sorting before GroupBy makes the groups come out in descending version order, because
        /// GroupBy keeps the order of first occurrence. Each block starts with the version in
        /// header tags. If the group's first item has a ReleaseDate, a second header follows with
        /// that date in dd.MM.yyyy form in parentheses. After a line break, each item appears as a
        /// "* Title" line and a Text line, newest PublishDateUTC first. A null argument fails the
        /// Guard check.
        /// </summary>
        public IEnumerable<string> Format(IEnumerable<NewsItemEx> news)
        {
            Microsoft.Practices.Unity.Utility.Guard.ArgumentNotNull(news, "news");
            
            return news.OrderByDescending(p => p.ProductVersion)
                        .GroupBy(ns => ns.ProductVersion)
                        .Select(gr =>
                        {
                            var sb = new StringBuilder();
                            sb.Append(
                                gr.Key.With(k => string.Format("{0}{1}{2}", "<header>", k.ToString(), "</header>")));
                            var releaseDate = gr.FirstOrDefault().ReleaseDate;
                            if (releaseDate.HasValue)
                            {
                                sb.Append(string.Format("{0}{1}{2}{3}{4}", "<header>", " (", releaseDate.Value.ToString("dd.MM.yyyy"), ")", "</header>"));
                            }
                            sb.AppendLine();

                            foreach (NewsItemEx ni in gr.OrderByDescending(n => n.PublishDateUTC))
                            {
                                sb.Append("* ")
                                    .AppendLine(ni.Title);
                                sb.AppendLine(ni.Text);
                            }
                            return sb.ToString();
                    });
        }
    }
    #endregion
}
