/*
 * Shared delegate signatures: getter and setter pairs that read or write a bool, int, object,
 * Point or string on an untyped target, plus an event callback tagged with an integer id and a
 * parameterless callback.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace Calbelia
{
	public class Delegates
	{
		public delegate bool BooleanGet(object target);
    public delegate void BooleanSet(object target, bool val);
    public delegate int IntegerGet(object target);
    public delegate void IntegerSet(object target, int val);
    public delegate object ObjectGet(object target);
    public delegate void ObjectSet(object target, object val);
    public delegate System.Drawing.Point PointGet(object target);
    public delegate void PointSet(object target, System.Drawing.Point val);
    public delegate void RemoteEvent(int id, object sender, System.EventArgs args);
    public delegate string StringGet(object target);
    public delegate void StringSet(object target, string val);
    public delegate void Void();
  }
}
