using System.Windows.Media;

namespace Module.Tasks.TaskRozbor
{
    /// <summary>
    /// Shared settings for the Rozbor task. The brushes are static, so every TextBox given one of
    /// them shares the same instance.
    /// </summary>
    class Constants
    {
        // **********************************************************************************
        // Verze
        // **********************************************************************************
        public const string version = "Verze V03.00.000.000 / Leden 2015";

        // Názvy souborů s texty
        public const string fileNameDescription = "ItemsDescription.txt";
        public const string fileNameItems = "ItemsRozbor.txt";

        // Uvozovací znaky pro formátování programu a textu z ItemsRozbor.txt

        // Text uvedený za tímto znakem bude automaticky v aplikací odstraněn
        // (celý text do konce řádku)
        public const string fileFormatComment = "@";

        // Pokud je text nastaven jako Položka, je toto znak uveden před textem
        // Pokud toto znak bude uveden v textu Bodu znamená to, že text je typu Položka
        public const string fileFormatItem = "#";

        // Pokud je text uveden jako Záhlaví je před tímto textem uveden tento znak
        // Pokud toto znak bude uveden v jakémkoliv textu znamená to, že je hodnocen jako Záhlaví
        public const string fileFormatHeader = "$";

        // Barvy zvolených a nezvolených TextBox-ů s textem položek
        public static SolidColorBrush listBoxColorDefault = new SolidColorBrush(Color.FromArgb(255, 240, 240, 240));
        /// <summary>
        /// The focused item differs from the others by only 10 per RGB channel (250 against 240).
        /// </summary>
        public static SolidColorBrush listBoxColorActive = new SolidColorBrush(Color.FromArgb(255, 250, 250, 250));
        /// <summary>
        /// The print pair is kept apart from the on-screen pair: white fill with a light grey
        /// border.
        /// </summary>
        public static SolidColorBrush listBoxColorPrint = new SolidColorBrush(Colors.White);
        public static SolidColorBrush listBoxColorBorderPrint = new SolidColorBrush(Colors.LightGray);
    }
}
