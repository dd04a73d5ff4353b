/*
 * Language codes, plus a global current language that defaults to LANG_VI.
 */
using UnityEngine;

public class Config {
	public  const int LANG_ENG = 1;
	public const int LANG_VI = 2;
	public static int lang = LANG_VI;
}
