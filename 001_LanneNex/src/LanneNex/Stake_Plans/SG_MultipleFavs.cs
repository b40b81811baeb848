/*
 * Keeps a list of favourite positions and mirrors it as comma-separated text for editing: reads
 * format the list, and writes parse the text into a new list that replaces it. Init supplies the
 * default [1, 3]; until it runs the list is null.
 */
using CSharpAPI5.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace LanneNex.Stake_Plans
{
    [SP(DisplayName = "Multiple favourites selection")]
    public class SG_MultipleFavs : Strategy
    {
        public SG_MultipleFavs()
        {

        }
        public override void Init()
        {
            MultipleFavs = new List<int>() { 1, 3 };
        }


        [Browsable(false)]
        [Prop]
        public List<int> MultipleFavs
        {
            get
            {
                return _MultipleFavs;
            }
            set
            {
                // List does not override Equals, so this is a reference check; a new list with
                // equal numbers still replaces the field and raises both notifications.
                if (object.Equals(_MultipleFavs, value)) return;

                _MultipleFavs = value;

                OnPropertyChanged(PropertyNames.MultipleFavsValue);
                OnPropertyChanged(PropertyNames.MultipleFavs);
            }
        }
        [Prop]
        [DisplayName("Select Favourites")]
        [Category("")]
        public string MultipleFavsValue
        {
            get
            {
                var List = new List<string>();
                try
                {
                    // The default list reads as "1, 3"; a null list makes ForEach throw, the
                    // exception goes to Utilities.Exc and the result is an empty string.
                    this.MultipleFavs.ForEach(p => List.Add(p.ToString()));
                }
                catch (Exception ex)
                {
                    Utilities.Exc(ex);
                }

                string result = String.Join(", ", List.ToArray());
                return result;
            }
            set
            {
                if (String.Equals(this.MultipleFavsValue, value, StringComparison.Ordinal))
                {
                    return;
                }

                try
                {
                    if (value != null)
                    {
                        try
                        {
                            // Blank pieces are skipped, so "2, ,4" gives [2, 4] and "" gives an
                            // empty list; any piece that Int32.Parse rejects, such as "x", leaves
                            // an empty list instead.
                            string[] values = value.Split(',');
                            var List = new List<int>();
                            foreach (string str in values)
                            {
                                if (str.Trim() == "")
                                    continue;
                                List.Add(Int32.Parse(str.Trim()));
                            }
                            this.MultipleFavs = List;
                        }
                        catch (Exception ex)
                        {
                            Utilities.Exc(ex);
                            this.MultipleFavs = new List<int>();
                        }
                    }
                    else
                    {
                        this.MultipleFavs = new List<int>();
                    }
                }
                catch (Exception ex)
                {
                    Utilities.Exc(ex);
                }
                // Raised after every write that passed the ordinal check, even when the list
                // setter has already raised it.
                OnPropertyChanged(PropertyNames.MultipleFavsValue);
            }
        }

        private List<int> _MultipleFavs;
    }
}
