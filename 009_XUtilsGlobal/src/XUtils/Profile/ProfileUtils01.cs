/*
 * Keeps named profiles as subfolders of <dir>\Profiles and remembers the chosen one in
 * LastUsedProfile.xml through a SetupWrapper. Init must run first: it sets the setup's FilePath,
 * loads or creates the file and makes the current profile's folder. ProfileName, ProfileDir and
 * Select all read that FilePath. Select lists the existing folders in an editable combo box and,
 * on OK with a new name, switches to it and saves.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using XUtils.Setup;

namespace XUtils.Profile
{
    // Profiles (configuration sets) = folders <dir>\Profiles\<name>, the last used one is kept in <dir>\Profiles\LastUsedProfile.xml
    public class ProfileUtils01
    {
        public class SetupLastUsedProfile
        {
            /// <summary>
            /// Used when the XML file is missing or unreadable, because LoadOrCreate then saves a
            /// fresh instance.
            /// </summary>
            public string lastUsedNameOfProfile = "Default";
        }

        const string profilesDir = "Profiles";
        readonly SetupWrapper<SetupLastUsedProfile> setupLast = new SetupWrapper<SetupLastUsedProfile>(true) { FileName = "LastUsedProfile" };
        Window owner = null;

        public string ProfileName { get { return setupLast.Items.lastUsedNameOfProfile; } }
        public string ProfileDir { get { return Path.Combine(setupLast.FilePath, ProfileName); } }

        // the last used profile (callers give profileName = null)
        public void Init(Window owner, string dir, string profileName)
        {
            this.owner = owner;
            // The file lands at <location>\<dir>\Profiles\LastUsedProfile.xml; a rooted dir
            // replaces the location directory in Path.Combine.
            setupLast.FilePath = Path.Combine(dir, profilesDir);
            setupLast.LoadOrCreate();
            Directory.CreateDirectory(ProfileDir);
        }

        // dialog to choose (or type a new) profile, true when another profile was chosen
        public bool Select(Window owner, bool shutdownOnCancel)
        {
            // Directory.GetDirectories throws when the Profiles folder doesn't exist, so Init must
            // have run. The current name is put first if its folder is gone.
            List<string> profiles = Directory.GetDirectories(setupLast.FilePath).Select(Path.GetFileName).ToList();
            if (!profiles.Contains(ProfileName)) { profiles.Insert(0, ProfileName); }

            ComboBox cb = new ComboBox() { IsEditable = true, ItemsSource = profiles, Text = ProfileName, Margin = new Thickness(5) };
            Button bOk = new Button() { Content = "OK", IsDefault = true, Width = 80, Margin = new Thickness(5) };
            Button bCancel = new Button() { Content = "Storno", IsCancel = true, Width = 80, Margin = new Thickness(5) };
            StackPanel buttons = new StackPanel() { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(bOk);
            buttons.Children.Add(bCancel);
            StackPanel panel = new StackPanel();
            panel.Children.Add(new Label() { Content = "Existujici profily / konfigurace", Margin = new Thickness(5, 5, 5, 0) });
            panel.Children.Add(cb);
            panel.Children.Add(buttons);

            Window dlg = new Window()
            {
                Title = "Vyber profilu / konfigurace",
                Content = panel,
                SizeToContent = SizeToContent.WidthAndHeight,
                MinWidth = 300,
                ResizeMode = ResizeMode.NoResize,
                Owner = owner ?? this.owner,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
            };
            // Only OK sets DialogResult; Storno closes through IsCancel, so ShowDialog returns
            // false.
            bOk.Click += (s, e) => dlg.DialogResult = true;

            // Cancel, closing or blank text changes nothing. The trimmed text is compared, so "
            // Default " counts as the current "Default".
            if (dlg.ShowDialog() != true || string.IsNullOrWhiteSpace(cb.Text)) { return false; }
            if (cb.Text.Trim() == ProfileName) { return false; }

            // The folder is created before the name is saved, so ProfileDir already exists once
            // Select returns true.
            Directory.CreateDirectory(Path.Combine(setupLast.FilePath, cb.Text.Trim()));
            setupLast.Items.lastUsedNameOfProfile = cb.Text.Trim();
            setupLast.Save();
            return true;
        }
    }
}
