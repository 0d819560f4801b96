/*
 * Keeps the list of special news given at construction, shared with the caller.
 */
namespace DataModelImplements
{
    using DataModel;
    using System.Collections.Generic;

    public class NewsService : INewsService
    {
        private readonly List<SpecialNews> specialNews;

        public NewsService(List<SpecialNews> specialNews)
        {
            this.specialNews = specialNews;
        }
    }
}
