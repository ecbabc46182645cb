/*
 * Wraps one reflected field or property together with one attribute instance found on it, so
 * callers can read the member's name and type and get or set its value on any instance without
 * caring which kind of member it is. Every accessor takes the field when one was given and
 * otherwise falls back to the property.
 */
using System;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.APFW.UI {
	/// <summary>
	/// 指定の属性をもったメンバを表すクラス
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class AttributeMember<T> where T : Attribute {
		#region property
		/// <summary>
		/// Exactly one of fieldInfo and propertyInfo is set, depending on which constructor was
		/// used; the other stays null.
		/// </summary>
		private readonly FieldInfo fieldInfo;
		private readonly PropertyInfo propertyInfo;
		private readonly T attribute;

		/// <summary>
		/// メンバ名
		/// </summary>
		public string Name {
			get {
				return (fieldInfo != null) ? fieldInfo.Name : propertyInfo.Name;
			}
		}
		/// <summary>
		/// メンバの型
		/// </summary>
		public Type MemberType {
			get {
				return (fieldInfo != null) ? fieldInfo.FieldType : propertyInfo.PropertyType;
			}
		}
		/// <summary>
		/// メンバ属性
		/// </summary>
		public T Attribute {
			get {
				return this.attribute;
			}
		}
		#endregion

		#region constructor
		public AttributeMember(FieldInfo fieldInfo, T attribute) {
			this.fieldInfo = fieldInfo;
			this.attribute = attribute;
		}
		public AttributeMember(PropertyInfo propertyInfo, T attribute) {
			this.propertyInfo = propertyInfo;
			this.attribute = attribute;
		}
		#endregion

		#region method
		/// <summary>
		/// メンバの値を取得する
		/// </summary>
		/// <param name="obj">メンバの値を取得するインスタンス</param>
		/// <returns></returns>
		public object GetValue(object obj) {
			if (fieldInfo != null) { return fieldInfo.GetValue(obj); }
			// The property path passes a null index, so only non-indexed properties can be read or
			// written this way.
			return propertyInfo.GetValue(obj, null);
		}
		/// <summary>
		/// メンバに値を設定する
		/// </summary>
		/// <param name="obj">メンバに値を設定するインスタンス</param>
		/// <param name="value"></param>
		public void SetValue(object obj, object value) {
			if (fieldInfo != null) {
				fieldInfo.SetValue(obj, value);
			} else {
				propertyInfo.SetValue(obj, value, null);
			}
		}
		#endregion
	}
}
