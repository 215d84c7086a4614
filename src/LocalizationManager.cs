/*
 * Holds one shared string-to-string map that starts empty.
 */
using System.Collections.Generic;

public class LocalizationManager {
	public static Dictionary<string, string> dictionary = new Dictionary<string, string>();
}
