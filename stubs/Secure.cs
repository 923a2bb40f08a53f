// Stand-in for the bought anti-cheat values (SecureInt, SecureFloat, SecureString, SecurePrefs):
// each keeps its value masked in memory by XOR with a random key and converts to and from the plain
// type; SecurePrefs keeps its values masked in PlayerPrefs under their keys.
using System;
using System.Linq;
using System.Text;
using UnityEngine;

public struct SecureInt
{
	static readonly System.Random keys = new System.Random ();
	readonly int key, masked;

	public SecureInt (int value) { key = keys.Next (); masked = value ^ key; }
	int Value { get { return masked ^ key; } }

	public static implicit operator SecureInt (int value) { return new SecureInt (value); }
	public static explicit operator int (SecureInt value) { return value.Value; }
	public static SecureInt operator + (SecureInt a, SecureInt b) { return a.Value + b.Value; }
	public static SecureInt operator ++ (SecureInt a) { return a.Value + 1; }
	public override string ToString () { return Value.ToString (); }
}

public struct SecureFloat
{
	readonly SecureInt bits;

	public SecureFloat (float value) { bits = BitConverter.SingleToInt32Bits (value); }

	public static implicit operator SecureFloat (float value) { return new SecureFloat (value); }
	public static explicit operator float (SecureFloat value) { return BitConverter.Int32BitsToSingle ((int)value.bits); }
	public static SecureFloat operator + (SecureFloat a, SecureFloat b) { return (float)a + (float)b; }
}

public struct SecureString
{
	readonly SecureInt[] chars;

	public SecureString (string value) { chars = value == null ? null : value.Select (c => (SecureInt)c).ToArray (); }

	public static implicit operator SecureString (string value) { return new SecureString (value); }
	public static explicit operator string (SecureString value) { return value.chars == null ? null : new string (value.chars.Select (c => (char)(int)c).ToArray ()); }
	public static SecureString operator + (SecureString a, SecureString b) { return (string)a + (string)b; }
}

public static class SecurePrefs
{
	static readonly byte[] mask = Encoding.UTF8.GetBytes ("SecurePrefs");

	static string Mask (string plain)
	{
		byte[] b = Encoding.UTF8.GetBytes (plain);
		for (int i = 0; i < b.Length; i++) b [i] ^= mask [i % mask.Length];
		return Convert.ToBase64String (b);
	}

	static string Unmask (string stored)
	{
		byte[] b = Convert.FromBase64String (stored);
		for (int i = 0; i < b.Length; i++) b [i] ^= mask [i % mask.Length];
		return Encoding.UTF8.GetString (b);
	}

	public static void SetInt (string key, int value) { PlayerPrefs.SetString (key, Mask (value.ToString ())); }
	public static SecureInt GetInt (string key) { string s = PlayerPrefs.GetString (key); return s == "" ? 0 : int.Parse (Unmask (s)); }
	public static void SetString (string key, string value) { PlayerPrefs.SetString (key, Mask (value)); }
	public static SecureString GetString (string key) { return Unmask (PlayerPrefs.GetString (key)); }
}
