using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Talrefen.DAL.QueryObjects;

namespace LANBEREL.Talrefen.Module
{
    ///<summary>
    /// Аргументы для события изменения фильтра РПН
    ///</summary>
    public class TalrefenFilterChangedArg
    {
        #region Constructor

        ///<summary>
        /// Конструктор
        ///</summary>
        ///<param name="query">Заполненный запрос</param>
        ///<param name="company">Компания</param>
        public TalrefenFilterChangedArg(TalrefenDocumentQueryParam query, ICompany company)
        {
            // The two-argument form leaves NavigationPath null; only the three-argument
            // constructor sets it, after this one has assigned the query and company.
            QueryFilter = query;
            Company = company;
        }
        
        ///<summary>
        /// Конструктор
        ///</summary>
        ///<param name="query">Заполненный запрос</param>
        ///<param name="navigationPath">Путь навигации</param>
        ///<param name="company">Компания</param>
        public TalrefenFilterChangedArg(TalrefenDocumentQueryParam query, string navigationPath, ICompany company) : this(query, company)
        {
            // NavigationPath and Company have private setters, so they stay fixed after
            // construction, while QueryFilter can still be replaced by a handler.
            NavigationPath = navigationPath;
        }

        #endregion

        #region Properties

        ///<summary>
        /// Заполненный запрос
        ///</summary>
        public TalrefenDocumentQueryParam QueryFilter { get; set; }
 
        ///<summary>
        /// Путь навигации
        ///</summary>
        public string NavigationPath { get; private set; }

        ///<summary>
        /// Компания, для которой надо отображать документы по фильтру
        ///</summary>
        public ICompany Company { get; private set; }

        #endregion

    }
}
