// Stands in for the Google Play Games plug-in's BasicApi: the client configuration and its builder.
namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public readonly bool EnableSavedGames;

        PlayGamesClientConfiguration(bool enableSavedGames)
        {
            EnableSavedGames = enableSavedGames;
        }

        public class Builder
        {
            bool enableSavedGames;

            public Builder EnableSavedGames()
            {
                enableSavedGames = true;
                return this;
            }

            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration(enableSavedGames);
            }
        }
    }

    public enum DataSource
    {
        ReadNetworkOnly
    }
}
