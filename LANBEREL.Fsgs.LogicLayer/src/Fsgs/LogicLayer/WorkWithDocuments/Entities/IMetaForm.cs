/*
 * Read-only description of a form definition. It holds identifiers (Code as ulong, IdP, IdF and
 * OKUD as uint, Shifr), a name, Obj, the version and format version, and nested settings, title,
 * sections, controls and dictionaries.
 */
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm;
using LANBEREL.Fsgs.Repository.Enums;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities
{
    public interface IMetaForm
    {
        ulong Code { get; }

        IDP IdP { get; }

        uint IdF { get; }

        string Shifr { get; }

        string Name { get; }

        string Obj { get; }

        uint OKUD { get; }

        string Version { get; }

        string FormatVersion { get; }

        IMetaFormSettings Settings { get; }

        IMetaFormTitle Title { get; }

        IMetaFormSections Sections { get; }

        IMetaFormControls Controls { get; } 

        IMetaFormDics Dictionaries { get; }
    }
}
