/*
 * Hands out mail clients for sending and receiving that share the four services given to its
 * constructor. It keeps no other state: each client gets those same references, and nothing is
 * cached here.
 */
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Pribevio.LogicLayer.Mail{
    public class WCFMailClientSet : IMailClientSet{
        private readonly IPribevioSettingsService _settingsService;
        private readonly IVariableResources _varRes;
        private readonly IWcfFactory _wcfFactory;
        private readonly ICryptInfoFactory _cryptInfoFactory;

        public WCFMailClientSet(IPribevioSettingsService settingsService, IVariableResources varRes, IWcfFactory wcfFactory, ICryptInfoFactory cryptInfoFactory){
            _settingsService = settingsService;
            _varRes = varRes;
            _wcfFactory = wcfFactory;
            _cryptInfoFactory = cryptInfoFactory;
        }

        /// <summary>
        /// Each read of this property, and of ReceiveClient below, builds a new client, so two
        /// reads return separate instances.
        /// </summary>
        public ISendMailClient SendClient{
            get{
                return new WcfSendMailClient(_settingsService, _varRes, _wcfFactory, _cryptInfoFactory);
            }
        }

        public IReceiveMailClient ReceiveClient{
            get{
                return new WcfReceiveMailClient(_settingsService, _varRes, _wcfFactory, _cryptInfoFactory);
            }
        }
    }
}
