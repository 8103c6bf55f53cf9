// Stand-in contract for another program's API: ニコ生アラート (NamaAlert) serves this interface over
// the named pipe net.pipe://Alsario/NamaAlert/API. Only the operation that NamaAlertClient needs is
// declared: adding a community to NamaAlert's favourites.
using System.ServiceModel;

namespace Alsario.NamaAlert.Contract
{
    [ServiceContract]
    public interface IApplicationService
    {
        /// <summary>
        /// Adds a community (e.g. "co12345") to the favourites.
        /// </summary>
        [OperationContract]
        void AddFavoriteCommunity(string communityId);
    }
}
