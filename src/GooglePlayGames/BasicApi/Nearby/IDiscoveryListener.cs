/*
 * Declares callbacks for nearby endpoints being found, or lost by id.
 */
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi.Nearby
{
    public interface IDiscoveryListener
    {
        void OnEndpointFound(EndpointDetails discoveredEndpoint);
        void OnEndpointLost(string lostEndpointId);
    }
}
