/*
 * Keeps a table, shared across threads, that maps string keys to file paths, each marked as
 * temporary or not, and deletes the folders of temporary files on request. Add records entries.
 * Find and FindItem return an entry only while its file still exists on disk. Delete, AllDelete
 * and Dispose remove whole directories of temporary entries, while Remove and RemoveAll forget
 * entries without touching the disk. Each method that reads or changes the table locks the same
 * dictionary.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Lorvolin.PRIVATRA.ICV.APFW.Core;

namespace Lorvolin.PRIVATRA.ICV.FESDK
{
	/// <summary>
	/// ファイルキャッシュ管理クラス
	/// </summary>
	internal class FileCache : IDisposable
	{
		/// <summary>
		/// ファイルキャッシュ管理テーブル
		/// </summary>
		private Dictionary<string, FileCacheItem> fileTable = new Dictionary<string, FileCacheItem>();


		/// <summary>
		/// FileCacheオブジェクトが管理する特定の一時ファイルだけを削除する
		/// </summary>
		public void Delete(string key)
		{
			// 非同期処理中の場合もあるので、ロックする

			lock (fileTable)
			{
				// The outer catch discards any exception, so a failed lookup or removal just
				// returns without a result.
				try
				{
					// Deleteは記録している一時ファイルだけを削除する。
					FileCacheItem v = FindItem(key);

					// FindItem returns null when the file is already gone from disk. In that case
					// no directory is deleted, but the entry is still removed below. Entries not
					// marked temporary are only forgotten.
					if (v != null && v.IsTempFile == true)
					{
						ICVApplication.AppLogger.Debug(string.Format("========== FileCache.Delete() : file={0}", v.FileName));

						// 一時ファイルの削除
						try
						{
							// The whole parent directory is deleted recursively, not just the
							// file. For a temporary file at C:\tmp\abc\x.av, C:\tmp\abc and
							// everything in it goes.
							System.IO.Directory.Delete(System.IO.Path.GetDirectoryName(v.FileName), true);
						}
						catch
						{
						}
					}

					// キャッシュ情報を削除する
					fileTable.Remove(key);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// FileCacheオブジェクトが管理する一時ファイルを削除する
		/// </summary>
		public void AllDelete()
		{
			// 非同期処理中の場合もあるので、ロックする

			lock (fileTable)
			{
				try
				{
					// Unlike Delete, this loop does not check that the file exists, so a delete is
					// tried for every temporary entry. The inner catch means one failing folder
					// does not stop the rest.
					foreach (KeyValuePair<string, FileCacheItem> kv in fileTable)
					{
						if (kv.Value.IsTempFile == true)
						{
							ICVApplication.AppLogger.Debug(string.Format("========== FileCache.AllDelete() : file={0}", kv.Value.FileName));

							// 一時ファイルの削除
							try
							{
								System.IO.Directory.Delete(System.IO.Path.GetDirectoryName(kv.Value.FileName), true);
							}
							catch
							{
							}
						}
					}

					// キャッシュ情報を削除する
					fileTable.Clear();
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// ファイルキャッシュの情報を廃棄する
		/// </summary>
		public void Dispose()
		{
			lock (fileTable)
			{
				foreach (KeyValuePair<string, FileCacheItem> kv in fileTable)
				{
					// Only temporary entries whose file still exists lose their directory. The
					// table is not cleared here, so the entries stay recorded after disposal.
					if ((kv.Value.IsTempFile == true) && (File.Exists(kv.Value.FileName) == true))
					{
						// 一時ファイルを削除する

						ICVApplication.AppLogger.Debug(string.Format("========== FileCache.Dispose() : file={0}", kv.Value.FileName));

						try
						{
							System.IO.Directory.Delete(System.IO.Path.GetDirectoryName(kv.Value.FileName), true);
						}
						catch
						{
						}
					}
				}
			}
		}

		/// <summary>
		/// FileCacheに記録されているファイルを返す。
		/// </summary>
		public string Find(string key)
		{
			if (key == null)
			{
				return null;
			}

			lock (fileTable)
			{
				FileCacheItem v;

				// This covers both a missing key and a key stored with a null item. An entry whose
				// file was deleted elsewhere also yields null but stays in the table.
				if (fileTable.TryGetValue(key, out v) && (v != null))
				{
					if (File.Exists(v.FileName) == true)
					{
						return v.FileName;
					}
				}

				return null;
			}
		}

		/// <summary>
		/// 探しているアイテムがあるなら返す。無ければnullを返す。
		/// </summary>
		private FileCacheItem FindItem(string key)
		{
			if (key == null)
			{
				return null;
			}

			// Taking the lock again when called from Delete does not block, because the lock is
			// reentrant on the same thread.
			lock (fileTable)
			{
				FileCacheItem v;
				if (fileTable.TryGetValue(key, out v) && (v != null))
				{
					if (File.Exists(v.FileName) == true)
					{
						return v;
					}
				}

				return null;
			}
		}

		/// <summary>
		/// FileCacheのリストに追加する
		/// </summary>
		public void Add(string key, string file, bool isTempFile)
		{
			ICVApplication.AppLogger.Debug(string.Format("========== FileCache.add(key={0}, file={1}, isTemp={2})", key, file, isTempFile));

			lock (fileTable)
			{
				try
				{
					// Dictionary.Add throws on a duplicate or null key, and the catch drops it.
					// The first mapping for a key is kept, and the later one is ignored.
					fileTable.Add(key, new FileCacheItem(file, isTempFile));
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Pairs a recorded path with the flag that lets Delete, AllDelete and Dispose remove its
		/// directory.
		/// </summary>
		private class FileCacheItem
		{
			public string FileName { get; set; }
			public bool IsTempFile { get; set; }

			public FileCacheItem(string fileName, bool isTempFile)
			{
				FileName = fileName;
				IsTempFile = isTempFile;
			}
		}

		/// <summary>
		/// Forgets the entry only; the file and its directory are left on disk.
		/// </summary>
		public void Remove(string key)
		{
			lock (fileTable)
			{
				try
				{
					fileTable.Remove(key);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Clears every entry without deleting any file or directory, unlike AllDelete.
		/// </summary>
		public void RemoveAll()
		{
			lock (fileTable)
			{
				try
				{
					fileTable.Clear();
				}
				catch
				{
				}
			}
		}
	}
}
