/*
 * Wraps streams in Triple DES CryptoStreams whose key and IV come from an integer seed, so reading
 * back data needs the same seed used when writing it. One algorithm instance, made in the
 * constructor, serves both directions.
 */
using System.IO ;
using System.Security.Cryptography ;
using System ;
using UnityEngine ;

public class TripleDesStreamProvider : FileHelper.IEncryptionProvider
{
	private TripleDESCryptoServiceProvider tripleDes ;

	public SymmetricAlgorithm GetAlgorithm ()
	{
		return tripleDes ;
	}

	public CryptoStream CreateEncryptStream ( Stream stream, int seed )
	{
		byte [ ] a = null ;
		byte [ ] b = null ;
		if ( ! GenerateKey ( out a, out b, seed ) )
		{
			Debug.LogError ( "Get Key Failed" ) ;
		}
		// In write mode, bytes written to the returned stream are encrypted into stream; the final
		// padded block is only written once the CryptoStream is flushed or disposed.
		CryptoStream c = new CryptoStream ( stream, tripleDes.CreateEncryptor ( a, b ), CryptoStreamMode.Write ) ;
		return c ;
	}

	public CryptoStream CreateDecryptStream ( Stream stream, int seed )
	{
		byte [ ] a = null ;
		byte [ ] b = null ;
		if ( ! GenerateKey ( out a, out b, seed ) )
		{
			Debug.LogError ( "Get Key Failed" ) ;
		}
		// In read mode, reading the returned stream yields the decrypted bytes of stream.
		CryptoStream c = new CryptoStream ( stream, tripleDes.CreateDecryptor ( a, b ), CryptoStreamMode.Read ) ;
		return c ;
	}

	/// <summary>
	/// One System.Random seeded with seed fills the 24-byte key first, then the 8-byte IV from the
	/// values that follow, so the same seed always gives the same pair.
	/// </summary>
	private bool GenerateKey ( out byte [ ] key, out byte [ ] iv, int seed )
	{
		key = new byte [ 24 ] ;
		iv = new byte [ 8 ] ;
		System.Random a = new System.Random ( seed ) ;
		for ( int b = 0 ;
		b < key.Length ;
		b ++ )
		{
			key [ b ] = (byte) a.Next ( 0, 256 ) ;
		}
		for ( int c = 0 ;
		c < iv.Length ;
		c ++ )
		{
			iv [ c ] = (byte) a.Next ( 0, 256 ) ;
		}
		return true ;
	}

	public TripleDesStreamProvider ()
	{
		tripleDes = new TripleDESCryptoServiceProvider () ;
	}
}
