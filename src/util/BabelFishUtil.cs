using System;

using System.IO;
using System.Reflection;
using CalraVia.Core.Resources;



namespace calravia.common.babelfishreader.util
{
	public class babelfishutil
	{
		public const String KEY_CONF_ID_ROOM = "ID_ROOM";
		public const String KEY_CONF_A = "A";
		public const String KEY_CONF_PL = "PL";
		public const String KEY_CONF_M = "M";
		/// <summary>
		/// Takes a group number: string.Format(KEY_CONF_Gn, 2) gives "G2".
		/// </summary>
		public const String KEY_CONF_Gn = "G{0}";
		public const String KEY_CONF_G1 = "G1";
		public const String KEY_CONF_G2 = "G2";
		public const String KEY_CONF_G3 = "G3";
		public const String KEY_CONF_I1 = "I3";
		public const String KEY_CONF_I2 = "I4";
		public const String KEY_CONF_IS_GATEWAY = "IS_GATEWAY";

		public enum GroupType
		{
			All = -1,
			NoLightZone = 0,
			LightZone = 1
		}

		public const int OBJECT_TYPE_DEVICE = 0;
		public const int OBJECT_TYPE_INTERFACE = 1;
		public const String KEY_CONF_IP_ADDRESS = "LAN_IP_ADDRESS";
		public const String KEY_CONF_OPEN = "PWD_OPEN";
		public const String KEY_CONF_ZONE = "ZONE";
		public const String KEY_CONF_COND="COND";
		public const String KEY_CONF_RISC = "RISC";
		public const String KEY_CONF_ID = "ID_MH";
		public const String KEY_CONF_MAC_ADDRESS = "MAC_ADDRESS";
		public const string KEY_CONF_SYSADDRESS = "SYSADDRESS";
		public const string KEY_CONF_CONNECTION_METHOD = "LAN_IP_ADDR_TYPE";
		public const string KEY_CONF_SUBTYPE = "SUBTYPE";
		public const string KEY_CONF_SUBTYPE_NOTEXIST = "not exist";
		public const int GROUP_MAX_NUM = 10; //numero massimo di gruppi

		/// <summary>
		/// Null until InitResourceManager runs or RM is set. Every GetString call through RM needs
		/// it set first.
		/// </summary>
		private static TxtResourceManager _rm;

		public static TxtResourceManager RM
		{
			get { return babelfishutil._rm; }
			set { babelfishutil._rm = value; }
		}

		internal static void InitResourceManager(string lang)
		{
			// The resources assembly is looked for in the folder of this assembly, not in the
			// working directory.
			string path=Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

			// For lang "en" this loads BabelFish.ReaderCore.Resources.dll and reads the resource
			// BabelFish.ReaderCore.strings.en.
			RM = InitLanguage("BabelFish.ReaderCore.Resources", string.Format("BabelFish.ReaderCore.strings.{0}", lang), lang, path);
		}
		
				/// <summary>
		///		Crea un oggetto di tipo <see cref="TxtResourceManager"/> per la lingua indicata, utilizzando
		///		l'assembly con le risorse (stringhe e icone) indicato.
		/// </summary>
		/// <param name="resourceAssemblyName">
		///		Nome dell'assembly contenente le risorse (stringhe e icone).
		/// </param>
		/// <param name="resourceFullName">
		///		Nome completo delle risorse.
		/// </param>
		/// <param name="currentLang">
		///		Lingua da caricare.
		/// </param>
		/// <param name="codeBase">
		///		Percorso statico ove risiede l'assembly.
		/// </param>
		/// <returns>
		///		Oggetto di tipo <see cref="TxtResourceManager"/> caricato.
		/// </returns>
		public static TxtResourceManager InitLanguage(string resourceAssemblyName, string resourceFullName, string currentLang, string codeBase)
		{
			string assemblyPath = Path.Combine(codeBase, resourceAssemblyName + ".dll");

			// Throws if the dll is missing. Nothing here catches it, so the caller of
			// InitResourceManager sees the exception.
			Assembly resourceAssembly = Assembly.LoadFrom(assemblyPath);

			return new TxtResourceManager(resourceFullName, resourceAssembly);
		}

		/// <summary>
		/// The values are explicit, so new codes can go at the end without shifting the existing
		/// ones.
		/// </summary>
		public enum BFExceptionsCode
		{
			GeneralError = 0,
			FileNotExists = 1,
			XMLParserParseError = 2,
			XMLValidationError = 3,
			SoftwareVersionError = 4,
			XMLParserTypeError = 5,
			XMLCheckError = 6,
			InvalidProjectName = 7,
			InvalidDate = 8,	
			NotAnInterfaceOrGateway = 9
            ,SupportStructuresSettingError = 10
            ,XMLTooManyFiles=11
            ,XMLFilesNotFound=12
            ,XMLL3FileNotFound=13
		}
	}
}
