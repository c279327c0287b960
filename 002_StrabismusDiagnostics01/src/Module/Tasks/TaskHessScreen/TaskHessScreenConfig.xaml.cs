using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

using EvtaDor.Enum;
using EvtaDor.Collections;
using XUtils.Enums;
using XUtils.Others;
using EvtaDor.DialogsSimple;
using XUtils.Delegates;

using FrameworkClasses.Common;


namespace Module.Tasks.TaskHessScreen
{
/// <summary>
/// Il UserControl implementa <c>ITabControlItemInfoUserControl</c> ed espone:
/// <c>ClassesToDlg(List<object> objs);</c> e <c>SetValues();</c> e <c>GetValues();</c>
/// </summary>
// ----------------------------------------------------
// --------           TaskHessScreenConfig         --------
// ----------------------------------------------------
/// <summary>
///  Standard Init,ClassesToDlg,SetValues,GetValues
/// </summary>
public partial class TaskHessScreenConfig : UserControl,
ITabControlItemInfoUserControl
{
	// --------------- private ---------------
	TaskHessScreenSetup	setup;
	IFrameworkTask	iFramework;


	// --------------- ctor ---------------
	/// <summary>
	///  Costruttore.
	/// </summary>
	public TaskHessScreenConfig()
	{
		InitializeComponent();
	}

	/// <summary>
	///  Ricevuto quando la finestra viene caricata
	/// </summary>
	private void HessScreenTabConfig01_Loaded( object sender, RoutedEventArgs e )
	{
		// Abilita ComboBox se Test Weiss
		cbStimulUserType.IsEnabled	=
			TaskHessScreenMain.testType == TaskHessScreenMain.EnumTestType.Weiss;
	}

	/// <summary>
	/// Evento chiamato quando Framework carica un Item.
	/// </summary>
	private void ItemLoaded( object sender, RoutedEventArgs e )
	{
		// Applies language strings from the "HessScreen" group to the loaded item.
		LanguagesTexts.texts.ToControl( (FrameworkElement) sender, "HessScreen" );
	}

	/// <summary>
	///  Uno dei tanti TypeStimul, così  lo compio una sola volta
	/// </summary>
	private void TypeStimulSelectionChanged( object sender, SelectionChangedEventArgs e )
	{
		// The wing length and width fields apply only to PointWithLines01 and are hidden for every
		// other stimulus type.
		Constants.EnumTypeStimulUser	typeChoice =
			Enum02<Constants.EnumTypeStimulUser>.FromComboBox( cbStimulUserType );

		lStimulWingLenght.Visibility	=
		nudStimulWingLenght.Visibility	=
		lStimulWingWidth.Visibility		=
		nudStimulWingWidth.Visibility	=
			( typeChoice == Constants.EnumTypeStimulUser.PointWithLines01 )
				? Visibility.Visible : Visibility.Collapsed;
	}


	/// <summary>
	///  Inizializza parametri da classe istanziata in precedenza.
	/// </summary>
	public void ClassesToDlg( List<Object> objs )
	{
		// Salvataggio class Master
		try
			{ setup		= ClassUtils01.GetClassFromList<TaskHessScreenSetup>( objs,0 ); }
		catch
			{ setup		= null; }

		// Salvataggio class Worker
		try
			{ iFramework	= ClassUtils01.GetClassFromList<IFrameworkTask>( objs,0 ); }
		catch
			{ iFramework	= null; }

		// Se non ho extragroup, mi adeguo
		if( ( (int)EvtaDor.Infos.InfoUserStatic.Info.ExtraGroups & 1 ) == 0 )
		{
			// With the lowest ExtraGroups bit clear, the first stimulus type is selected.
			cbStimulUserType.SelectedIndex	= 0;	// Solo il primo (Point01)
		}
	}

	/// <summary>
	/// Setta tutti i valori preleggendoli dalla classe esterna 'setup'
	/// </summary>
	public void SetValues()
	{
		// A null setup leaves every control as it is. An exception ends filling at that point and
		// is swallowed, so later controls keep their previous values.
		try
		{
			if( setup == null )
				return;

			Enum02<TaskHessScreenSetup.EnumTypeGrid>.ToComboBox(
				cbTypeGrid,setup.TypeGrid,
				( strKey ) =>
				{
					// Si può usare: FrameworkCommon.GetText che restituisce "" in caso di strKey vuota
					return FrameworkCommon.GetText( strKey,"HessScreen" );
				},
				false);

			Enum02<TaskHessScreenSetup.EnumPointsConfiguration>.ToComboBox(
				cbTypeTestPoints,setup.PointsConfiguration,
				( strKey ) =>
				{
					// Si può usare: FrameworkCommon.GetText che restituisce "" in caso di strKey vuota
					return FrameworkCommon.GetText( strKey,"HessScreen" );
				},
				false);

			Enum02<TaskHessScreenSetup.EnumPointsAngleStep>.ToComboBox(
				cbPointsAngleStep,setup.PointsAngleStep,
				( strKey ) =>
				{
					// Si può usare: FrameworkCommon.GetText che restituisce "" in caso di strKey vuota
					return FrameworkCommon.GetText( strKey,"HessScreen" );
				},
				false);

			Enum02<Constants.EnumTypeStimulUser>.ToComboBox(
				cbStimulUserType,setup.TypeStimulUser,
				( strKey ) =>
				{
					// Si può usare: FrameworkCommon.GetText che restituisce "" in caso di strKey vuota
					return FrameworkCommon.GetText( strKey,"HessScreen" );
				},
				false);

			// Wing sizes are filled even while their fields are hidden, so switching the stimulus
			// type shows the stored values.
			nudStimulWingLenght.ValueDouble			= setup.TestStimulWingLenghtCm;
			nudStimulWingWidth.ValueDouble			= setup.TestStimulWingWidthCm;

			nudTestStimulSize.ValueDouble			= setup.TestStimulSizeCm;
			nudTestUserSize.ValueDouble				= setup.TestUserSizeCm;
			nudTestBorderSize.ValueDouble			= setup.TestBorderSizeCm;
			nudTestBorderLineWidth.ValueInt			= setup.TestBorderLineWidth;
			cpTestBorderLineColor.SelectedColor		= setup.TestBorderLineColor.Color;

			cbResultBackGridYes.IsChecked			= setup.ResultBackGridYes;
			nudResultBackGridLevel.ValueInt			= setup.ResultBackGridLevel;
			cbResultStimulLineYes.IsChecked			= setup.ResultStimulLineYes;
			nudResultStimulLineSize.ValueInt		= setup.ResultStimulLineSize;
			cpResultStimulLineColor.SelectedColor	= setup.ResultStimulLineColor.Color;
			nudResultStimulSize.ValueDouble			= setup.ResultStimulSizeCm;
			cpResultStimulColor.SelectedColor		= setup.ResultStimulColor.Color;
			cbResultUserLineYes.IsChecked			= setup.ResultUserLineYes;
			nudResultUserLineSize.ValueInt			= setup.ResultUserLineSize;
			cpResultUserLineColor.SelectedColor		= setup.ResultUserLineColor.Color;
			nudResultUserSize.ValueDouble			= setup.ResultUserSizeCm;
			cpResultUserColor.SelectedColor			= setup.ResultUserColor.Color;

			cbColorPrintMono.IsChecked				= setup.PrintColorMono;
			cbPacInfoShort.IsChecked				= setup.PacInfoShort;

			Enum02<EnumGlobal.EnumDateTimeFormatToFileName>.ToComboBox(
				cbDateTimeInFileName,setup.DateTimeFormat,
				( strKey ) =>
				{
					return FrameworkCommon.GetText( strKey,"HessScreen" );
				},
				true);
		}
		catch
			{}
	}

	/// <summary>
	/// Setta tutti i valori ponendoli nella classe.
	/// Metodi usati: Enum02<T>.FromComboBox,NumericUpDown.ValueInt
	/// </summary>
	public void GetValues()
	{
		// Every checkbox must be checked or unchecked and every colour picker must hold a colour,
		// because .Value throws on null. The exception is swallowed, fields already written keep
		// their new values, and all later fields stay unsaved.
		try
		{
			if( setup == null )
				return;

			setup.TypeGrid						=
				Enum02<TaskHessScreenSetup.EnumTypeGrid>.FromComboBox( cbTypeGrid );

			setup.PointsConfiguration			=
				Enum02<TaskHessScreenSetup.EnumPointsConfiguration>.FromComboBox( cbTypeTestPoints );

			setup.PointsAngleStep				=
				Enum02<TaskHessScreenSetup.EnumPointsAngleStep>.FromComboBox( cbPointsAngleStep );

			setup.TypeStimulUser				=
				Enum02<Constants.EnumTypeStimulUser>.FromComboBox( cbStimulUserType );

			setup.TestStimulWingLenghtCm		= nudStimulWingLenght.ValueDouble;
			setup.TestStimulWingWidthCm			= nudStimulWingWidth.ValueDouble;

			setup.TestStimulSizeCm				= nudTestStimulSize.ValueDouble;
			setup.TestUserSizeCm				= nudTestUserSize.ValueDouble;
			setup.TestBorderSizeCm				= nudTestBorderSize.ValueDouble;
			setup.TestBorderLineWidth			= nudTestBorderLineWidth.ValueInt;
			setup.TestBorderLineColor.Color		= cpTestBorderLineColor.SelectedColor.Value;

			setup.ResultBackGridYes				= cbResultBackGridYes.IsChecked.Value;
			// These casts keep only the low 8 bits, so the spinners must stay within 0..255: 300
			// would be stored as 44.
			setup.ResultBackGridLevel			= (byte)nudResultBackGridLevel.ValueInt;
			setup.ResultStimulLineYes			= cbResultStimulLineYes.IsChecked.Value;
			setup.ResultStimulLineSize			= (byte)nudResultStimulLineSize.ValueInt;
			setup.ResultStimulLineColor.Color	= cpResultStimulLineColor.SelectedColor.Value;
			setup.ResultStimulSizeCm			= nudResultStimulSize.ValueDouble;
			setup.ResultStimulColor.Color		= cpResultStimulColor.SelectedColor.Value;
			setup.ResultUserLineYes				= cbResultUserLineYes.IsChecked.Value;
			setup.ResultUserLineSize			= (byte)nudResultUserLineSize.ValueInt;
			setup.ResultUserLineColor.Color		= cpResultUserLineColor.SelectedColor.Value;
			setup.ResultUserSizeCm				= nudResultUserSize.ValueDouble;
			setup.ResultUserColor.Color			= cpResultUserColor.SelectedColor.Value;

			setup.PrintColorMono				= cbColorPrintMono.IsChecked.Value;
			setup.PacInfoShort					= cbPacInfoShort.IsChecked.Value;

			setup.DateTimeFormat				= Enum02<EnumGlobal.EnumDateTimeFormatToFileName>.FromComboBox( cbDateTimeInFileName );
		}
		catch
			{}
	}
}	// End partial class TaskHessScreenConfig
}	// End namespace
