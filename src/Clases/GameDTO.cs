/*
 * Holds one game's data as plain settable properties, text fields plus boolean flags, with no
 * logic. Listar fills a list of them from a JSON file through System.Text.Json, whose default
 * matching of property names is case-sensitive.
 */
namespace XboxGamePassAndroidApp.Clases
{
    public class GameDTO
    {
        public string Title { get; set; }
        public string ImageUrl { get; set; }
        public string Publisher { get; set; }
        public string Developer { get; set; }
        public string PEGI { get; set; }
        public string GameId { get; set; }
        public string MetacriticScore { get; set; }
        public bool Console { get; set; }
        public bool PC { get; set; }
        public bool IsEarlyOut { get; set; }
        public bool IsOut { get; set; }
        public bool MostPopular { get; set; }
        public bool XCloud { get; set; }
        public bool XboxPlayAnyWhere { get; set; }
        public bool UpgradeForXboxOneX { get; set; }
    }
}
