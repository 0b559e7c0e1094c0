using System.Collections.Generic;
using System.Xml.Serialization;
using System.Security.Cryptography;
using LitJson;
using NCMB.Internal;
using System.Runtime.CompilerServices;

namespace NCMB
{
	///<summary>
	///データストアの各メソッドに対応するコールバックデリゲート
	///</summary>
	/// <param name="obj">取得したオブジェクト</param>
	/// <param name="error">発生したエラー</param>
	public delegate void NCMBGetCallback<T>(T obj,NCMBException error);

	///<summary>
	///データストアの各メソッドに対応するコールバックデリゲート
	///</summary>
	/// <param name="data">取得したファイルデータ</param>
	/// <param name="error">発生したエラー</param>
	public delegate void NCMBGetFileCallback(byte[] data,NCMBException error);

	///<summary>
	///データストアの各メソッドに対応するコールバックデリゲート
	///</summary>
	/// <param name="objects">取得したオブジェクトリスト</param>
	/// <param name="error">発生したエラー</param>
	public delegate void NCMBQueryCallback<T>(List<T> objects,NCMBException error);

	///<summary>
	///ObjectDataStoreクラスのメソッドのコールバックデリゲート
	///</summary>
	/// <param name="count">検索結果のオブジェクトの数</param>
	/// <param name="error">発生したエラー</param>
	public delegate void NCMBCountCallback(int count,NCMBException error);

	///<summary>
	///ObjectDataStoreのメソッドに対応するコールバックデリゲート
	///</summary>
	/// <param name="error">発生したエラー</param>
	public delegate void NCMBCallback(NCMBException error);

	///<summary>
	///ScriptDataStoreのメソッドに対応するコールバックデリゲート
	///</summary>
	/// <param name="data">取得したXMLデータのバイトデータ</param>
	/// <param name="error">発生したエラー</param>
	public delegate void NCMBExecuteScriptCallback(byte[] data, NCMBException error);
}
