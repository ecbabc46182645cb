/*
 * Collects, for a given type, every instance field and property, public or not, that carries
 * attribute T, producing one AttributeMember per attribute instance. The constructor fills the
 * list once, fields first and then properties, and the same list object is then handed out by
 * Members.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Lorvolin.PRIVATRA.ICV.APFW.UI {

    /// <summary>
    /// 特定の属性をもったメンバ情報を提供する。
    /// 属性を判別する場合には、<see cref="System.Attribute.GetCustomAttributes(MemberInfo, Type)"/>
    /// の結果を使う。
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class AttributeMemberDescriptor<T> where T : Attribute {

		#region property
		private readonly List<AttributeMember<T>> members = new List<AttributeMember<T>>();
		/// <summary>
		/// 属性メンバリスト
		/// </summary>
		public List<AttributeMember<T>> Members {
			get {
				return this.members;
			}
		}
		#endregion

		#region constructor
		public AttributeMemberDescriptor(Type type) {
			SetupFields(type);
			SetupProperties(type);
		}
		#endregion

		#region method
		private void SetupFields(Type type) {			
			// Only instance members are scanned, so static members never appear; GetFields also
			// does not return private fields declared on base classes.
			foreach(FieldInfo fieldInfo in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)) {
				T[] attributes = Attribute.GetCustomAttributes(fieldInfo, typeof(T)) as T[];
				if (attributes == null) {
					continue;
				}
				// A member that carries the attribute twice yields two entries, one per attribute
				// instance.
				foreach(T attribute in attributes) {
					members.Add(new AttributeMember<T>(fieldInfo, attribute));
				}
			}
		}
		private void SetupProperties(Type type) {
			foreach(PropertyInfo propertyInfo in type.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)) {
				T[] attributes = Attribute.GetCustomAttributes(propertyInfo, typeof(T)) as T[];
				if (attributes == null) {
					continue;
				}
				foreach(T attribute in attributes) {
					members.Add(new AttributeMember<T>(propertyInfo, attribute));
				}
			}
		}
		#endregion
	}
}
