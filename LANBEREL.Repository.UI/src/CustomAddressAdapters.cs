/*
 * Wraps KLADR classifier entities so address lists can show every level through the same Name,
 * Abbreviation and AbbreviationTranscript properties. The flat, housing and house adapters all
 * read one House record, each taking a different field and turning short type codes into full
 * words. The domain, region and street adapters read the entity's abbreviation object and append a
 * dot when it asks for one.
 */
using System;
using TORDALOR.Repository.KLADR.Entities;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Repository.UI
{
    #region Внутренние классы. Адаптеры для отображения классификатора.

    /// <summary>
    /// Name comes from House.Flat; the abbreviation and its transcript are fixed strings, since the
    /// record carries no flat type code.
    /// </summary>
    internal class FlatAdapter : BindableBaseAdapter<House>
    {
        public FlatAdapter() { }
        public FlatAdapter(House item)
        {
            AdaptedItem = item;
        }
        public string Name
        {
            get { return AdaptedItem.Flat; }
        }

        public string AbbreviationTranscript
        {
            get { return "квартира"; }
        }

        public string Abbreviation
        {
            get { return "кв"; }
        }
    }

    internal class HousingAdapter : BindableBaseAdapter<House>
    {
        public HousingAdapter() { }
        public HousingAdapter(House item)
        {
            AdaptedItem = item;
        }
        public string Name
        {
            get { return AdaptedItem.Housing; }
        }

        public string Abbreviation
        {
            get { return AdaptedItem.HousingType; }
        }

        public string AbbreviationTranscript
        {
            get
            {
                // Maps the housing type code to its full word, e.g. "с" gives "строение"; any
                // other code gives a null transcript while Abbreviation still shows the raw code.
                switch (AdaptedItem.HousingType)
                {
                    case "к":
                        return "корпус";
                    case "с":
                        return "строение";
                    case "соор":
                        return "сооружение";
                    default:
                        return null;
                }
            }
        }
    }

    internal class HouseAdapter : BindableBaseAdapter<House>
    {
        public HouseAdapter() { }
        public HouseAdapter(House item)
        {
            AdaptedItem = item;
        }

        public string Name
        {
            get { return AdaptedItem.Number; }
        }

        public string Abbreviation
        {
            get { return AdaptedItem.Type; }
        }

        public string AbbreviationTranscript
        {
            get
            {
                // Same mapping for the house type code: "вл" gives "владение", and an unlisted
                // code gives null.
                switch (AdaptedItem.Type)
                {
                    case "д":
                        return "дом";
                    case "вл":
                        return "владение";
                    case "дв":
                        return "домовладение";
                    default:
                        return null;
                }
            }
        }
    }

    internal class DomainAdapter : BindableBaseAdapter<Domain>
    {
        public DomainAdapter() { }
        public DomainAdapter(Domain item)
        {
            AdaptedItem = item;
        }

        public string Name
        {
            get { return AdaptedItem.Name; }
        }

        public string AbbreviationTranscript
        {
            get { return AdaptedItem.Abbreviation.With(x => x.Transcript); }
        }

        public virtual string Abbreviation
        {
            // Example: Value "ул" with IsAbbreviationDotNeeded true gives "ул."; with it false,
            // "ул". Virtual so RegionAdapter can replace the rule.
            get { return AdaptedItem.Abbreviation.With(x => x.IsAbbreviationDotNeeded ? x.Value + '.' : x.Value); }
        }
    }

    internal class RegionAdapter : DomainAdapter
    {
        public RegionAdapter() { }

        public byte Code
        {
            // Region number read from the entity's code structure as a byte.
            get { return AdaptedItem.Code.RegionCode; }
        }

        public override string Abbreviation
        {
            get
            {
                // A Value equal to "г" after lowering gives a null abbreviation, so that region
                // shows its name alone; any other value follows the base rule, e.g. "обл" with the
                // dot flag gives "обл.".
                return AdaptedItem.Abbreviation
                    .With(x => x.Value.ToLower() == "г" ? null : (x.IsAbbreviationDotNeeded ? x.Value + '.' : x.Value));
            }
        }
    }

    internal class StreetAdapter : BindableBaseAdapter<Street>
    {
        public StreetAdapter() { }
        public StreetAdapter(Street item)
        {
            AdaptedItem = item;
        }

        public string Name
        {
            get { return AdaptedItem.Name; }
        }

        public string AbbreviationTranscript
        {
            get { return AdaptedItem.Abbreviation.With(x => x.Transcript); }
        }

        public string Abbreviation
        {
            // Same dot rule as DomainAdapter, applied to the street's abbreviation.
            get { return AdaptedItem.Abbreviation.With(x => x.IsAbbreviationDotNeeded ? x.Value + '.' : x.Value); }
        }
    }
    #endregion
}
