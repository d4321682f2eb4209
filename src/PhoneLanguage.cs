/// <summary>
/// Four phone languages: English, Korea, Chinese and Japen, as spelled here.
/// </summary>
public enum PhoneLanguage { English, Korea, Chinese, Japen };
