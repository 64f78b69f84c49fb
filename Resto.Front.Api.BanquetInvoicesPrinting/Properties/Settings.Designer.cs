namespace Resto.Front.Api.BanquetInvoicesPrinting.Properties
	{
	[global::System.Runtime.CompilerServices.CompilerGenerated]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.14.0.0")]
	internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
	{

		private static Settings defaultInstance = ( (Settings)( global::System.Configuration.SettingsBase.Synchronized( new Settings() ) ) );

		public static Settings Default { get { return defaultInstance; } }

		[global::System.Configuration.ApplicationScopedSettingAttribute]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string SaveDocumentLocation { get { return ( (string)( this["SaveDocumentLocation"] ) ); } }

		[global::System.Configuration.ApplicationScopedSettingAttribute]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("14")]
		public string PaymentPeriodInDays { get { return ( (string)( this["PaymentPeriodInDays"] ) ); } }

		[global::System.Configuration.ApplicationScopedSettingAttribute]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string IBAN { get { return ( (string)( this["IBAN"] ) ); } }

		[global::System.Configuration.ApplicationScopedSettingAttribute]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string SwiftBic { get { return ( (string)( this["SwiftBic"] ) ); } }

		[global::System.Configuration.ApplicationScopedSettingAttribute]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string SettlementAccount { get { return ( (string)( this["SettlementAccount"] ) ); } }

		[global::System.Configuration.ApplicationScopedSettingAttribute]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string BankName { get { return ( (string)( this["BankName"] ) ); } }
	}
}
