/*
 * Chains two exchange processors: the first runs, and the second runs only if the first did not
 * halt. Either halting marks the whole chain as halted.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing
{
    internal class SequentialExchangeUserProcessor : IExchangeUserProcessor
    {
        private IExchangeUserProcessor _firstProcessor;
        private IExchangeUserProcessor _secondProcessor;


        public SequentialExchangeUserProcessor(IExchangeUserProcessor firstProcessor,
                                                IExchangeUserProcessor secondProcessor)
        {
            this._firstProcessor = firstProcessor;
            this._secondProcessor = secondProcessor;
        }

        public void Run(IDocumentExchange docEx)
        {
            // The flag is reset on every run, so a halt from an earlier run does not carry over.
            this.IsHalted = false;

            // A processor that IsNotNull rejects is skipped, and the chain goes on to the next
            // one.
            if (_firstProcessor.IsNotNull())
            {
                this._firstProcessor.Run(docEx);
                if (_firstProcessor.IsHalted)
                {
                    this.IsHalted = true;
                    return;
                }
            }

            if (_secondProcessor.IsNotNull())
            {
                this._secondProcessor.Run(docEx);
                if (_secondProcessor.IsHalted)
                {
                    // Nothing follows the second processor, so its halt only sets the flag.
                    this.IsHalted = true;
                }
            }

        }

        public bool IsHalted { get; set; }
    }
}
