// Stand-in for the SmartLocalization library (outside code that no registry serves): it reads the
// supported language codes, one a line, from Resources/Languages.txt; the first is the current one.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SmartLocalization
{
	public class SmartCultureInfo
	{
		public string languageCode;
	}

	public class LanguageManager
	{
		private static LanguageManager _instance;
		private readonly List<SmartCultureInfo> _languages;

		private LanguageManager()
		{
			_languages = File.ReadAllLines(Path.Combine(UnityEngine.Resources.Folder, "Languages.txt"))
				.Where(l => l.Trim().Length > 0).Select(l => new SmartCultureInfo { languageCode = l.Trim() }).ToList();
		}

		public static LanguageManager Instance
		{
			get { return _instance ?? (_instance = new LanguageManager()); }
		}

		public SmartCultureInfo CurrentLanguage
		{
			get { return _languages.FirstOrDefault(); }
		}

		public List<SmartCultureInfo> GetSupportedLanguages()
		{
			return _languages;
		}
	}
}
