namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Properties
	{
	[global::System.Runtime.CompilerServices.CompilerGenerated]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.14.0.0")]
	internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
	{

		private static Settings defaultInstance = ( (Settings)( global::System.Configuration.SettingsBase.Synchronized( new Settings() ) ) );

		public static Settings Default { get { return defaultInstance; } }

		[global::System.Configuration.ApplicationScopedSettingAttribute]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public global::System.Collections.Specialized.StringCollection ReceiptHeader { get { return ( (global::System.Collections.Specialized.StringCollection)( this["ReceiptHeader"] ) ); } }

		[global::System.Configuration.ApplicationScopedSettingAttribute]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public global::System.Collections.Specialized.StringCollection BankInformation { get { return ( (global::System.Collections.Specialized.StringCollection)( this["BankInformation"] ) ); } }

		[global::System.Configuration.ApplicationScopedSettingAttribute]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string ReceiptFooter { get { return ( (string)( this["ReceiptFooter"] ) ); } }
	}
}
