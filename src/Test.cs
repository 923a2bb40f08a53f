/*
 * Draws an IMGUI test panel that shows plain fields beside their SecureInt, SecureFloat and
 * SecureString counterparts, each with a button that changes it. Each OnGUI pass draws the four
 * sections in order, with spacing between them. The last section reads one string from PlayerPrefs
 * and one from SecurePrefs on every pass, and its buttons append "+" and write the result back
 * under the same key.
 */
using UnityEngine;

public class Test : MonoBehaviour {
	private int unSecuredInteger = 500;
	/// <summary>
	/// This is initialised from a plain literal, so SecureInt must convert implicitly from int, and
	/// the same holds for the float and string fields below.
	/// </summary>
	private SecureInt securedInteger = 600;

	private float unSecuredFloat = 1.5f;
	private SecureFloat securedFloat = 2.5f;

	private string unSecuredString = "unsecuredString";
	private SecureString securedString = "secureString";

	void OnGUI()
	{
		GUILayout.Space (32);
		TestSecureInt();
		TestSecureFloat();
		TestSecureString();
		TestSecurePrefs();
	}

	void TestSecureInt()
	{
		GUILayout.Label ("unSecuredInteger: " + unSecuredInteger);
		if (GUILayout.Button ("unSecuredInteger++")) {
			unSecuredInteger++;
		}

		GUILayout.Space (16);
		// The explicit cast turns the wrapper back into an int for display.
		GUILayout.Label ("securedInteger: " + (int)securedInteger);
		if (GUILayout.Button ("securedInteger++")) {
			securedInteger++;
		}
		GUILayout.Space (32);
	}

	void TestSecureFloat()
	{
		GUILayout.Label ("unSecuredFloat: " + unSecuredFloat);
		if (GUILayout.Button ("unSecuredFloat++")) {
			unSecuredFloat += 0.1f;
		}

		GUILayout.Space (16);
		GUILayout.Label ("securedFloat: " + (float)securedFloat);
		if (GUILayout.Button ("securedFloat++")) {
			securedFloat += 0.1f;
		}
		GUILayout.Space (32);
	}

	void TestSecureString()
	{
		GUILayout.Label ("unSecuredString: " + unSecuredString);
		if (GUILayout.Button ("unSecuredString++")) {
			unSecuredString += "1";
		}

		GUILayout.Space (16);
		GUILayout.Label ("securedString: " + (string)securedString);
		if (GUILayout.Button ("securedString++")) {
			securedString += "1";
		}
		GUILayout.Space (32);
	}

	void TestSecurePrefs()
	{
		string unSecuredPrefsString = PlayerPrefs.GetString ("unSecuredPrefsString");
		GUILayout.Label ("unSecuredPrefsString: " + unSecuredPrefsString);
		if (GUILayout.Button ("unSecuredPrefsString++")) {
			unSecuredPrefsString += "+";
			PlayerPrefs.SetString("unSecuredPrefsString", unSecuredPrefsString);
		}

		GUILayout.Space (16);
		string securedPrefsString = (string)SecurePrefs.GetString ("securedPrefsString");
		GUILayout.Label ("securedPrefsString: " + securedPrefsString);
		if (GUILayout.Button ("securedPrefsString++")) {
			securedPrefsString += "+";
			SecurePrefs.SetString ("securedPrefsString", securedPrefsString);
		}
		GUILayout.Space (32);
	}
}
