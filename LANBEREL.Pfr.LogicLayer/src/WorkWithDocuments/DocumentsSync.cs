/*
 * Chooses a synchronization service for a set of documents. DocSyncFacade creates empty
 * environments and passes the choice to DocSyncFactory. The factory returns a section-6 sync only
 * when the set holds one section-6 document and all other documents are section-6
 * registration-number documents. Otherwise it returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Utility.Extensions.ObjectExtensions;
using LANBEREL.Utility.Extensions.StringExtensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Pfr.DAL.Repositories;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Pfr.LogicLayer.WorkWithDocuments
{
  internal class DocSyncEnvironment : ParamsCatalog<string>, IDocumentsSyncEnvironment
  {
  }

  public class DocSyncFacade : IDocumentsSyncFacade, IDocumentsSyncFactory
  {
    private readonly IDocumentsSyncFactory _factory;
    public DocSyncFacade()
    {
      _factory = new DocSyncFactory();
    }

    public IDocumentsSyncEnvironment CreateEnvironment()
    {
      return new DocSyncEnvironment();
    }

    public IDocumentsSync GetSyncFor(IEnumerable<IDocument> docs)
    {
      return _factory.GetSyncFor(docs);
    }
  }
  //Фабричный класс, поставляющий сервис синхронизации документов, в соответствии с переданной в метод коллекцией документов.
  internal class DocSyncFactory : IDocumentsSyncFactory
  {
    public IDocumentsSync GetSyncFor(IEnumerable<IDocument> docs)
    {
      // Null means no sync applies, so callers must handle a null result.
      if (IsNeedRsvPart6Sync(docs)) return new RSV2014_SECTION6_SYNC(docs);
      return null;
    }

    private bool IsNeedRsvPart6Sync(IEnumerable<IDocument> docs)
    {
      // Neither accepted section-6 type present means no section-6 sync.
      if (docs.FirstOrDefault(e => e.DocumentType == PFRDocumentType.RSV2014_SECTION6_1_0_V2016or2017q1 || e.DocumentType == PFRDocumentType.RSV2014_SECTION6_1_a00_0).IsNull()) return false;

      // Every document except one must be a registration-number document. For example, 1 section-6
      // document and 3 registration-number documents give 3 == 4 - 1, which matches. Two section-6
      // documents with 2 registration-number documents give 2 != 3, which does not.
      return docs.Where(e => e.DocumentType == PFRDocumentType.RSV2014_SECTION6_REG_NUMS_1_0_V2016or2017q1 || e.DocumentType == PFRDocumentType.RSV2014_SECTION6_REG_NUMS_1_a00_0)
                 .Count() == (docs.Count() - 1);
    }
  }
}
