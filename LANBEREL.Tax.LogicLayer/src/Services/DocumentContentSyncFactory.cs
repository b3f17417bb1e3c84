/*
 * Picks the content sync strategy for a document from its KND code string and its format version.
 * It returns a new strategy object on each call, or null when no pair matches. The checks run from
 * top to bottom and the first match wins. Every branch except the first needs an exact version, so
 * each code and version pair maps to exactly one strategy.
 */
using LANBEREL.Tax.LogicLayer.WorkWithDocuments;

namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// It has no fields, so one instance can serve any number of calls.
    /// </summary>
    public class DocumentContentSyncFactory : IDocumentContentSyncFactory
    {
        /// <summary>
        /// The knd value is compared by ordinal, case-sensitive string equality, so a padded code
        /// such as "1151001 " matches nothing. A null version makes every comparison false, because
        /// lifted decimal operators return false when an operand is null, so such a call ends at
        /// the final null.
        /// </summary>
        public IDocumentContentSyncStrategy GetSyncStrategyFor(string knd, decimal? version)
        {
            // This is the only open-ended check. Any version at or above 5.04 picks this strategy,
            // so 5.04, 5.10 and 6.0 all return NdsContentSyncStrategy. Version 5.03 of this code
            // matches no later branch and returns null.
            if (knd == "1151001" && version >= 5.04M)
            {
                return new NdsContentSyncStrategy();
            }
            
            // Decimal equality ignores trailing zeros, so a version parsed as 5.010 still equals
            // 5.01M. For this code only 5.01, 5.02 and 5.03 are handled, and 5.04 returns null.
            if (knd == "1155114" && version == 5.01M)
            {
                return new AvnRegistrySyncStrategy();
            }

            if (knd == "1155114" && version == 5.02M)
            {
                return new AvnRegistry814SyncStrategy();
            }

            if (knd == "1155114" && version == 5.03M)
            {
                return new RavnRegistrySyncStrategy();
            }

            if (knd == "1155110" && version == 5.01M)
            {
                return new NdsRegistry810SyncStrategy();
            }

            if (knd == "1155110" && version == 5.02M)
            {
                return new RegistryNdsSyncStrategy();
            }

            if (knd == "1155110" && version == 5.03M)
            {
                return new TdRegistrySyncStrategy();
            }

            if (knd == "1155111" && version == 5.01M)
            {
                return new NdsRegistry811SyncStrategy();
            }

            if (knd == "1155111" && version == 5.02M)
            {
                return new RegistryNdsRevisedSyncStrategy();
            }

            if (knd == "1155111" && version == 5.03M)
            {
                return new TrdRegistrySyncStrategy();
            }

            if (knd == "1155113" && version == 5.01M)
            {
                return new TrsdRegistrySyncStrategy();
            }

            if (knd == "1155113" && version == 5.02M)
            {
                return new RegistryNdsInsuredSyncStrategy();
            }

            // Versions 5.01 and 5.03 of this code go to two different classes,
            // TrsdRegistrySyncStrategy and TrsdRegistrySyncStrategy2, so editing one branch does
            // not affect the other.
            if (knd == "1155113" && version == 5.03M)
            {
                return new TrsdRegistrySyncStrategy2();
            }

            if (knd == "1155115" && version == 5.01M)
            {
                return new MorRegistrySyncStrategy();
            }

            if (knd == "1155115" && version == 5.02M)
            {
                return new MorRegistry815SyncStrategy();
            }

            if (knd == "1155115" && version == 5.03M)
            {
                return new MorRegistrySyncStrategy2();
            }

            if (knd == "1155116" && version == 5.01M)
            {
                return new ZhdtrRegistrySyncStrategy();
            }

            if (knd == "1155116" && version == 5.02M)
            {
                return new RailwayRegistry816SyncStrategy();
            }

            if (knd == "1155116" && version == 5.03M)
            {
                return new GdtrRegistrySyncStrategy();
            }

            if (knd == "1155117" && version == 5.01M)
            {
                return new TsdprRegistrySyncStrategy();
            }

            if (knd == "1155117" && version == 5.02M)
            {
                return new DprNdsRegistrySyncStrategy();
            }

            if (knd == "1155117" && version == 5.03M)
            {
                return new DprRegistrySyncStrategy();
            }

            // This code has no branch for 5.02 or 5.03. Only 5.01 and 5.04 to 5.06 map to
            // strategies, so a 5.02 document of this kind gets null.
            if (knd == "1155118" && version == 5.01M)
            {
                return new PrvzdRegistrySyncStrategy();
            }

            if (knd == "1155118" && version == 5.04M)
            {
                return new PrvzRegistryV504SyncStrategy();
            }
            
            if (knd == "1155118" && version == 5.05M)
            {
                return new PrvzRegistryV505SyncStrategy();
            }
            
            if (knd == "1155118" && version == 5.06M)
            {
                return new PrvzRegistryV506SyncStrategy();
            }

            if (knd == "1155119" && version == 5.01M)
            {
                return new TrNefRegistrySyncStrategy();
            }

            if (knd == "1155119" && version == 5.02M)
            {
                return new FtsNdsRegistrySyncStrategy();
            }

            if (knd == "1155119" && version == 5.03M)
            {
                return new NftsRegistrySyncStrategy();
            }

            // Like 1155121 further down, this code also accepts 5.04, on top of the 5.01 to 5.03
            // range that most registry codes here share.
            if (knd == "1155119" && version == 5.04M)
            {
                return new TrNefRegistryV504SyncStrategy();
            }

            if (knd == "1155120" && version == 5.01M)
            {
                return new TrNeftRegistrySyncStrategy();
            }

            if (knd == "1155120" && version == 5.02M)
            {
                return new OilNdsRegistrySyncStrategy();
            }

            if (knd == "1155120" && version == 5.03M)
            {
                return new OilRegistrySyncStrategy();
            }
            
            if (knd == "1155112" && version == 5.01M)
            {
                return new ZhdnRegistrySyncStrategy();
            }
            
            if (knd == "1155112" && version == 5.02M)
            {
                return new RegistryNdsZhdnSyncStrategy();
            }
            
            if (knd == "1155112" && version == 5.03M)
            {
                return new ZdnRegistrySyncStrategy();
            }
            
            if (knd == "1155121" && version == 5.01M)
            {
                return new GasRegistrySyncStrategy();
            }
            
            if (knd == "1155121" && version == 5.02M)
            {
                return new GasNdsRegistrySyncStrategy();
            }

            if (knd == "1155121" && version == 5.03M)
            {
                return new GasRegistrySyncStrategy2();
            }

            if (knd == "1155121" && version == 5.04M)
            {
                return new TrGazRegistryV504SyncStrategy();
            }
            
            if (knd == "1155122" && version == 5.01M)
            {
                return new RailwayRegistryV501SyncStrategy();
            }
            
            if (knd == "1155122" && version == 5.02M)
            {
                return new RailwayTransferNdsRegistrySyncStrategy();
            }
            
            if (knd == "1155122" && version == 5.03M)
            {
                return new RailRegistrySyncStrategy();
            }
            
            if (knd == "1155123" && version == 5.01M)
            {
                return new AdvancePaymentRegistryV501SyncStrategy();
            }
            
            if (knd == "1155123" && version == 5.02M)
            {
                return new AdvancePaymentRegistryV502SyncStrategy();
            }
            
            if (knd == "1155123" && version == 5.03M)
            {
                return new AirRegistrySyncStrategy();
            }
            
            // The codes from here on cover fewer versions. 1155124 handles only 5.02 and 5.03, and
            // 1155125 only 5.02, so a 5.01 document of either kind returns null.
            if (knd == "1155124" && version == 5.02M)
            {
                return new TradeDocumentRegistry3SyncStrategy();
            }
            
            if (knd == "1155124" && version == 5.03M)
            {
                return new TdRegistrySyncStrategy2();
            }
            
            if (knd == "1155125" && version == 5.02M)
            {
                return new TradeDocumentRegistry34SyncStrategy();
            }
            
            if (knd == "1155126" && version == 5.01M)
            {
                return new RegistryDcn23SyncStrategy();
            }
            
            if (knd == "1155128" && version == 5.01M)
            {
                return new DtegRegistrySyncStrategy();
            }
            
            // The last two codes start with 1150 rather than 1155, and each is handled only at
            // version 5.02.
            if (knd == "1150116" && version == 5.02M)
            {
                return new AkzRegistry201929SyncStrategy();
            }
            
            if (knd == "1150115" && version == 5.02M)
            {
                return new AkzRegistry201919SyncStrategy();
            }

            // A null return covers every pair that no branch matched, including a null knd or a
            // null version. The method never throws for unknown input.
            return null;
        }
    }
}
