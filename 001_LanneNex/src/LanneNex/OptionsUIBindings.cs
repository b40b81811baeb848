/*
 * Binds DevExpress controls to properties of the shared options object Form1.InO, which are named
 * by a dotted path and resolved through reflection. Each bind method first copies the current
 * option value into the control. It then subscribes handlers so that control events write the
 * option and Form1.InO.PropertyChanged pushes changes back into the control. The ItemInfo lists
 * give the caption, hint and image to show for each state. Every step catches its own exceptions
 * and hands them to Exc, so a bad path or a missing entry does not reach the caller.
 */
using CSharpAPI5;
using CSharpAPI5.Utils;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;

namespace LanneNex
{
    internal class OptionsUIBindings
    {
        /// <summary>
        /// Gets the PropertyInfo for dot-separated string, like NewBetsGrid.Visible
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        static KeyValuePair<object, PropertyInfo> GetPropertyInfoFromPath(string s)
        {
            try
            {
                // Only the first two segments are read. For "NewBetsGrid.Visible" the result pairs
                // the value of Form1.InO.NewBetsGrid with the Visible property of that object's
                // runtime type. A third segment is ignored, and a missing property makes pi null,
                // so the next access throws and the default pair, with null key and value, is
                // returned.
                var items = s.Split('.').ToList();
                PropertyInfo pi =  null;
                object lastObject = null;
                if (items.Count > 0)
                {
                    pi = typeof(Options).GetProperty(items[0]);
                    lastObject = pi.GetValue(Form1.InO, null);
                    if (items.Count > 1)
                    {
                        pi = lastObject.GetType().GetProperty(items[1]);
                    }
                    else
                    {
                        // With a single segment the property sits on Form1.InO itself, so the
                        // owner becomes the options object rather than the property's value.
                        lastObject = Form1.InO;
                    }
                }
                return new KeyValuePair<object, PropertyInfo>(lastObject, pi);
            }
            catch (Exception ex)
            {
                ex.Exc();
            }
            return default(KeyValuePair<object, PropertyInfo>);
        }
        internal static void BindDocumentHeader<T>(BaseDocument document, string prop, List<ItemInfo<T>> info = null, bool forcedown = false)
        {
            try
            {
                // Only a bool value changes the header. Any other type leaves the caption and
                // image as they were.
                KeyValuePair<object, PropertyInfo> kvp = GetPropertyInfoFromPath(prop);
                var val = kvp.Value.GetValue(kvp.Key, null);
                if (val is bool)
                {
                    UpdateItem(document, info, (bool)val);
                }
                // Only Form1.InO is listened to, so a nested option is picked up only when
                // Form1.InO raises PropertyChanged with the path's last segment name. The match is
                // on that name alone, so another property with the same name also triggers a
                // refresh.
                Form1.InO.PropertyChanged += (o, p) =>
                {
                    try
                    {
                        var items = prop.Split('.').ToList();
                        if (p.PropertyName == items.Last())
                        {
                            kvp = GetPropertyInfoFromPath(prop);
                            val = kvp.Value.GetValue(kvp.Key, null);
                            if (val is bool)
                            {
                                UpdateItem(document, info, (bool)val);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ex.Exc();
                    }
                };
            }
            catch (Exception ex)
            {
                ex.Exc();
            }
        }
        internal static void BindItem<T>(CheckEdit item, string prop)
        {
            try
            {
                // Two-way binding of a check box: the option sets Checked now, and from then on
                // each side follows the other.
                KeyValuePair<object, PropertyInfo> kvp = GetPropertyInfoFromPath(prop);
                var val = kvp.Value.GetValue(kvp.Key, null);
                if (val is bool)
                {
                    item.Checked = (bool)val;
                }
                item.CheckedChanged += (o, a) =>
                {
                    try
                    {
                        var k = GetPropertyInfoFromPath(prop);
                        // The sender's Checked value is written through the path, which is
                        // resolved again on each change rather than using the pair from the start.
                        k.Value.SetValue(k.Key, (o as CheckEdit).Checked, null);
                    }
                    catch (Exception ex)
                    {
                        ex.Exc();
                    }
                };
                Form1.InO.PropertyChanged += (o, p) =>
                {
                    try
                    {
                        var items = prop.Split('.').ToList();
                        if (p.PropertyName == items.Last())
                        {
                            var k = GetPropertyInfoFromPath(prop);
                            var v = k.Value.GetValue(k.Key, null);
                            if (v is bool)
                            {
                                item.Checked = (bool)v;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ex.Exc();
                    }
                };
            }
            catch (Exception ex)
            {
                ex.Exc();
            }
        }
        internal static void BindItem<T>(DevExpress.XtraBars.BarButtonItem item, string prop, List<ItemInfo<T>> info = null, bool forcedown = false, bool islarge = false, object valuefordown = null, object valueforup = null)
        {
            try
            {
                // The button's look is set from info straight away, before any click or option
                // change.
                UpdateItem(item, info, forcedown, islarge);

                item.ItemClick += (o, a) =>
                {
                    try
                    {
                        var k = GetPropertyInfoFromPath(prop);
                        var v = (a.Item as DevExpress.XtraBars.BarButtonItem).Down;
                        // When both mapped values are given, a pressed button stores valuefordown
                        // and a released one stores valueforup. Otherwise the raw Down bool is
                        // stored, so a bool option needs no mapping.
                        if (valuefordown != null && valueforup != null)
                            k.Value.SetValue(k.Key, v ? valuefordown : valueforup, null);
                        else
                            k.Value.SetValue(k.Key, v, null);
                    }
                    catch (Exception ex)
                    {
                        ex.Exc();
                    }
                };
                Form1.InO.PropertyChanged += (o, p) =>
                {
                    try
                    {
                        var items = prop.Split('.').ToList();
                        if (p.PropertyName == items.Last())
                        {
                            var k = GetPropertyInfoFromPath(prop);
                            var v = k.Value.GetValue(k.Key, null);
                            if (v is bool)
                            {
                                item.Down = (bool)v;
                                UpdateItem(item, info, false, islarge);
                            }
                            else
                            {
                                // A Side option shows as pressed only for BACK, so a Side binding
                                // stays in step only if valuefordown is BACK.
                                if (v is Api_ng_sample_code.TO.Side)
                                {
                                    item.Down = (Api_ng_sample_code.TO.Side)v == Api_ng_sample_code.TO.Side.BACK;
                                    UpdateItem(item, info, false, islarge);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ex.Exc();
                    }
                };
            }
            catch (Exception ex)
            {
                ex.Exc();
            }
        }
        static void UpdateItem<T>(BaseDocument document, List<ItemInfo<T>> info, bool value, bool islarge = false)
        {
            try
            {
                // Entries are matched by their Value against the boxed bool, so for T of bool a
                // true entry and a false entry are expected. If no entry matches, or info is null,
                // the access below throws and is caught, leaving the document unchanged.
                var i = info.Find(p => p.Value.Equals(value));
                document.Caption = i.Caption;
                document.Image = islarge ? i.LargeImage : i.Image;
            }
            catch (Exception ex)
            {
                ex.Exc();
            }
        }
        static void UpdateItem<T>(DevExpress.XtraBars.BarButtonItem item, List<ItemInfo<T>> info, bool forcedown = false, bool islarge = false)
        {
            try
            {
                // The state shown is forcedown ORed with the current Down, so this call can press
                // the button but never releases it. The change handler sets Down itself before
                // calling in.
                forcedown = forcedown || item.Down;
                // && binds tighter than ||, so an entry with IsDown set matches on IsDown, and an
                // entry without it matches when Value equals the state. With entries IsDown=true
                // "On" and IsDown=false "Off", a state of true picks "On".
                ItemInfo<T> i = info.Find(p => p.IsDown.HasValue && p.IsDown == forcedown || !p.IsDown.HasValue && p.Value.Equals(forcedown));
                item.Caption = i.Caption;
                item.Hint = i.Hint;
                if (islarge)
                    item.LargeGlyph = i.LargeImage;
                else
                    item.Glyph = i.Image;
                if (item.Down != forcedown)
                {
                    item.Down = forcedown;
                }
                // The first entry's property grid is refreshed so it shows the value the button
                // now stands for.
                if (info?.Count > 0 && info.First().PropertyControl != null)
                    info.First().PropertyControl.Refresh();
            }
            catch (Exception ex)
            {
                ex.Exc();
            }
        }

        /// <summary>
        /// One display state of a bound control, matched either by IsDown or by Value.
        /// </summary>
        public class ItemInfo<T>
        {
            public T Value { get; set; }
            public Image Image { get; set; }
            public Image LargeImage { get; set; }
            public string Caption { get; set; }
            public string Hint { get; set; }
            public bool? IsDown { get; set; }
            public DevExpress.XtraVerticalGrid.PropertyGridControl PropertyControl { get; set; }
        }
    }
}
