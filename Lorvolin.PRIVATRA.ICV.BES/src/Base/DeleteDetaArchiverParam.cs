/*
 * Serializable parameter holding a list of nullable drive IDs; the list has no initializer, so it
 * stays null until assigned.
 */
using System;
using System.Collections.Generic;

namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
	[Serializable, System.Reflection.Obfuscation(Exclude = false, Feature = "-rename")]
	public class DeleteDetaArchiverParam
	{
        /// <summary>
        ///  DriveIDリスト
        ///  DriveID（drive.id を閲覧専用データアーカイブで使用しているもの）
        /// </summary>
        public List<Nullable<int>> DriveIdList;
    }
}
