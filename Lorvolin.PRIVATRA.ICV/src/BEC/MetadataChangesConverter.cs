/*
 * Builds an edited copy of a metadata XML file from user changes stored in a bookmark XML file.
 * Convert first copies the metadata to the target path. analyzeBookmark then reads the
 * METADATA_USERCHANGES section into a UserChanges object, and mergeMeta writes those values over
 * the officer and field elements of the copy and then reformats its lines. If the bookmark has no
 * such section, the copy stays identical to the original and the result is still true. Any
 * exception makes Convert return false and try to delete the target file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Lorvolin.PRIVATRA.ICV.BEC
{
    /// <summary>
    /// メタデータ復元クラス
    /// </summary>
    public class MetadataChangesConverter
    {
        /// <summary>
        /// ブックマークから変更後メタデータを作成
        /// </summary>
        /// <param name="bookmarkPath">ブックマーク</param>
        /// <param name="metaPath">メタデータ</param>
        /// <param name="convertMetaPath">変更後メタデータ</param>
        public bool Convert(string bookmarkPath, string metaPath, string convertMetaPath)
        {
            // Set only in the catch, so the finally block knows whether to remove the target file;
            // a successful or empty conversion keeps the file.
            bool fail = false;

            try
            {
                // メタデータのコピー
                if (File.Exists(convertMetaPath))
                {
                    // File.Copy without the overwrite flag throws when the destination exists, so
                    // any earlier output is deleted first.
                    File.Delete(convertMetaPath);
                }
                // A missing or unreadable metaPath throws here and returns false. The finally
                // block then deletes the target, and File.Delete does not throw when the file does
                // not exist.
                File.Copy(metaPath, convertMetaPath);

                // 更新内容を取得
                UserChanges userChanges = this.analyzeBookmark(bookmarkPath);
                // null means the bookmark lacks //GENERAL/METADATA_USERCHANGES; an unreadable
                // bookmark throws instead and ends in false.
                if (userChanges == null)
                {
                    // 対象なしは終了
                    return true;
                }

                // 読替対象なら内容を更新
                this.mergeMeta(userChanges, convertMetaPath);

                return true;
            }
            catch
            {
                fail = true;
                return false;
            }
            finally
            {
                // エラー時は変更後メタの削除
                if (fail)
                {
                    try
                    {
                        // A failed cleanup is ignored, so the method still returns false rather
                        // than raising the cleanup error.
                        File.Delete(convertMetaPath);
                    }
                    catch
                    { }
                }
            }
        }

        /// <summary>
        /// ブックマークを解析し、変更後情報を取得する
        /// </summary>
        /// <param name="bookmarkPath">ブックマークのパス</param>
        /// <returns>変更後情報</returns>
        private UserChanges analyzeBookmark(string bookmarkPath)
        {
            try
            {
                XmlDocument document = this.readXml(bookmarkPath);

                // 変更差分
                if (!this.isExistElement(document, "//GENERAL/METADATA_USERCHANGES"))
                {
                    return null;
                }

                // Each field is read on its own: a missing or blank element gives null, not an
                // empty string. The bookmark numbers officers with the attribute no, while
                // mergeMeta selects by id in the metadata, so Officer[@no=1] here fills
                // Officer[@id=1] there.
                return new UserChanges()
                {
                    Officer1First = this.getElementValue(document, "//GENERAL/METADATA_USERCHANGES/Officers/Officer[@no=1]/First"),
                    Officer1Middle = this.getElementValue(document, "//GENERAL/METADATA_USERCHANGES/Officers/Officer[@no=1]/Middle"),
                    Officer1Last = this.getElementValue(document, "//GENERAL/METADATA_USERCHANGES/Officers/Officer[@no=1]/Last"),
                    Officer1ID = this.getElementValue(document, "//GENERAL/METADATA_USERCHANGES/Officers/Officer[@no=1]/O-ID"),
                    Officer2First = this.getElementValue(document, "//GENERAL/METADATA_USERCHANGES/Officers/Officer[@no=2]/First"),
                    Officer2Middle = this.getElementValue(document, "//GENERAL/METADATA_USERCHANGES/Officers/Officer[@no=2]/Middle"),
                    Officer2Last = this.getElementValue(document, "//GENERAL/METADATA_USERCHANGES/Officers/Officer[@no=2]/Last"),
                    Officer2ID = this.getElementValue(document, "//GENERAL/METADATA_USERCHANGES/Officers/Officer[@no=2]/O-ID"),
                    FiveField1 = this.getElementValue(document, "//GENERAL/METADATA_USERCHANGES/Agency"),
                    FiveField2 = this.getElementValue(document, "//GENERAL/METADATA_USERCHANGES/UnitName"),
                    FiveField3 = this.getElementValue(document, "//GENERAL/METADATA_USERCHANGES/Shift/PTN"),
                    FiveField4 = this.getElementValue(document, "//GENERAL/METADATA_USERCHANGES/Area"),
                    FiveField5 = this.getElementValue(document, "//GENERAL/METADATA_USERCHANGES/V-ID")
                };
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 変更後情報からメタデータ情報を変更後情報で更新する
        /// </summary>
        /// <param name="userchanges">変更後メタデータの内容</param>
        /// <param name="convertMetaPath">メタの置き換えを行う変更後メタデータのパス</param>
        private void mergeMeta(UserChanges userchanges, string convertMetaPath)
        {
            try
            {
                // All thirteen updates work on one in-memory document that is saved once. The
                // bookmark's Agency, UnitName, Shift/PTN, Area and V-ID values go to Field id 1 to
                // 5, in that order.
                XmlDocument document = this.readXml(convertMetaPath);

                // ユーザー情報
                this.updateNode(document, "//META/F-Info/LoginInfo/Login/Officers/Officer[@id=1]/First", userchanges.Officer1First);
                this.updateNode(document, "//META/F-Info/LoginInfo/Login/Officers/Officer[@id=1]/Middle", userchanges.Officer1Middle);
                this.updateNode(document, "//META/F-Info/LoginInfo/Login/Officers/Officer[@id=1]/Last", userchanges.Officer1Last);
                this.updateNode(document, "//META/F-Info/LoginInfo/Login/Officers/Officer[@id=1]/O-ID", userchanges.Officer1ID);
                this.updateNode(document, "//META/F-Info/LoginInfo/Login/Officers/Officer[@id=2]/First", userchanges.Officer2First);
                this.updateNode(document, "//META/F-Info/LoginInfo/Login/Officers/Officer[@id=2]/Middle", userchanges.Officer2Middle);
                this.updateNode(document, "//META/F-Info/LoginInfo/Login/Officers/Officer[@id=2]/Last", userchanges.Officer2Last);
                this.updateNode(document, "//META/F-Info/LoginInfo/Login/Officers/Officer[@id=2]/O-ID", userchanges.Officer2ID);
                // ５F
                this.updateNode(document, "//META/F-Info/LoginInfo/Login/Field[@id=1]", userchanges.FiveField1);
                this.updateNode(document, "//META/F-Info/LoginInfo/Login/Field[@id=2]", userchanges.FiveField2);
                this.updateNode(document, "//META/F-Info/LoginInfo/Login/Field[@id=3]", userchanges.FiveField3);
                this.updateNode(document, "//META/F-Info/LoginInfo/Login/Field[@id=4]", userchanges.FiveField4);
                this.updateNode(document, "//META/F-Info/LoginInfo/Login/Field[@id=5]", userchanges.FiveField5);

                // The document is first saved with XmlDocument's own formatting, then read back
                // and rewritten line by line below.
                document.Save(convertMetaPath);


                // 保存後の内容を読み込み、元の書式に合わせて整形する
                List<string> lines = new List<string>();
                // Each line loses its indentation. A line ending in "?>" gets a space before it,
                // and a line ending in " />" loses that space: encoding="utf-8"?> becomes
                // encoding="utf-8" ?>, and "  <Middle />" becomes "<Middle/>". Replace changes
                // every occurrence in the line, not only the one at the end.
                using (StreamReader sr = new StreamReader(convertMetaPath, Encoding.UTF8))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        line = line.Trim();
                        if (line.EndsWith("?>"))
                        {
                            line = line.Replace("?>", " ?>");
                        }
                        if (line.EndsWith(" />"))
                        {
                            line = line.Replace(" />", "/>");
                        }
                        lines.Add(line.Trim());
                    }
                }

                // Overwrites the file. This StreamWriter constructor writes UTF-8 without a
                // byte-order mark and ends each line with Environment.NewLine.
                using (StreamWriter sw = new StreamWriter(convertMetaPath, false))
                {
                    foreach (string line in lines)
                    {
                        sw.WriteLine(line);
                    }
                    sw.Flush();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// XMLの読み込み
        /// </summary>
        /// <param name="filePath">ファイルのパス</param>
        /// <returns>XMLドキュメント</returns>
        private XmlDocument readXml(string filePath)
        {
            XmlDocument document = new XmlDocument();
            document.Load(filePath);
            return document;
        }

        /// <summary>
        /// 要素がXMLにあるか確認
        /// </summary>
        /// <param name="document">XMLドキュメント</param>
        /// <param name="xpath">XPATH</param>
        /// <returns>存在するかどうかのBool</returns>
        private bool isExistElement(XmlDocument document, string xpath)
        {
            if (document.SelectSingleNode(xpath) == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// XMLから要素の値を取得
        /// </summary>
        /// <param name="document">XMLドキュメント</param>
        /// <param name="xpath">取得したいXPATH</param>
        /// <returns>XPATHの値を返却</returns>
        private string getElementValue(XmlDocument document, string xpath)
        {
            // Returns the trimmed InnerText, which joins the text of all descendants. An empty or
            // whitespace-only value becomes null, so "  A12 " gives "A12" and "   " gives null.
            XmlNode node = document.SelectSingleNode(xpath);
            if (node == null)
            {
                return null;
            }

            string val = node.InnerText;
            if (val != null)
            {
                val = val.Trim();
                if (val.Length == 0)
                {
                    val = null;
                }
            }

            return val;
        }

        /// <summary>
        /// XMLの値を更新
        /// </summary>
        /// <param name="document">XMLドキュメント</param>
        /// <param name="xpath">XPATH</param>
        /// <param name="value">書き込む値</param>
        private void updateNode(XmlDocument document, string xpath, string value)
        {
            // Updates every node the XPath matches, so zero matches is a silent no-op. The write
            // is skipped only when both the current text and the new value are null or empty; a
            // node holding "Smith" is still overwritten when the bookmark value is null.
            XmlNodeList nodelist = document.SelectNodes(xpath);
            for (int i = 0; i < nodelist.Count; i++)
            {
                XmlNode node = nodelist[i];
                if (!string.IsNullOrEmpty(node.InnerText) || !string.IsNullOrEmpty(value))
                {
                    node.InnerText = value;
                }
            }
            return;
        }

        /// <summary>
        /// 変更後情報
        /// </summary>
        private class UserChanges
        {
            /// <summary>
            /// 勤務隊
            /// </summary>
            internal string FiveField1
            {
                get;
                set;
            }

            /// <summary>
            /// パトカー番号
            /// </summary>
            internal string FiveField2
            {
                get;
                set;
            }

            /// <summary>
            /// 勤務形態
            /// </summary>
            internal string FiveField3
            {
                get;
                set;
            }

            /// <summary>
            /// 巡査隊
            /// </summary>
            internal string FiveField4
            {
                get;
                set;
            }

            /// <summary>
            /// 5F 自由記入欄
            /// </summary>
            internal string FiveField5
            {
                get;
                set;
            }

            /// <summary>
            /// 警察官1 番号
            /// </summary>
            internal string Officer1ID
            {
                get;
                set;
            }

            /// <summary>
            /// 警察官1 名
            /// </summary>
            internal string Officer1First
            {
                get;
                set;
            }

            /// <summary>
            /// 警察官1 ミドル
            /// </summary>
            internal string Officer1Middle
            {
                get;
                set;
            }

            /// <summary>
            /// 警察官1 姓
            /// </summary>
            internal string Officer1Last
            {
                get;
                set;
            }


            /// <summary>
            /// 警察官2 番号
            /// </summary>
            internal string Officer2ID
            {
                get;
                set;
            }

            /// <summary>
            /// 警察官2 名
            /// </summary>
            internal string Officer2First
            {
                get;
                set;
            }

            /// <summary>
            /// 警察官2 ミドル
            /// </summary>
            internal string Officer2Middle
            {
                get;
                set;
            }

            /// <summary>
            /// 警察官2 姓
            /// </summary>
            internal string Officer2Last
            {
                get;
                set;
            }
        }
    }
}
