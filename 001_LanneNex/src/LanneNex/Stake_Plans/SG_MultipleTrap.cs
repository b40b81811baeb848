/*
 * Keeps a list of Trap objects and mirrors their numbers as comma-separated text for editing:
 * reads format each Trap's Number, and writes parse the text into fresh Trap objects in a new list
 * that replaces the old one. Init supplies traps 1, 3 and 5; until it runs the list is null.
 * Setting the list also notifies the text property, since that text is derived from it.
 */
using CSharpAPI5.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace LanneNex.Stake_Plans
{
    [SP(OldName = "Multiple trap selection", DisplayName = "Multiple trap selection")]
    public class SG_MultipleTrap : Strategy
    {
        public SG_MultipleTrap()
        {

        }
        public override void Init()
        {
            MultipleTraps = new List<Trap>()
            {
                new Trap()
                {
                    Number =  1
                },
                new Trap()
                {
                    Number = 3
                },
                new Trap()
                {
                    Number = 5
                }
            };
        }

        [Prop]
        [Browsable(false)]
        public List<Trap> MultipleTraps
        {
            get
            {
                return _MultipleTraps;
            }
            set
            {
                // A reference check, since List does not override Equals; any new list, even one
                // with the same numbers, is stored and notified.
                if (object.Equals(_MultipleTraps, value)) return;

                _MultipleTraps = value;
                OnPropertyChanged(PropertyNames.MultipleTrapsValue);
                OnPropertyChanged(PropertyNames.MultipleTraps);
            }
        }
        [Category("")]
        [Prop]
        [DisplayName("Select Traps")]
        public string MultipleTrapsValue
        {
            get
            {
                var List = new List<string>();
                try
                {
                    // The default reads "1, 3, 5"; a null list, or a null Trap inside it, throws
                    // here, the exception goes to Utilities.Exc, and whatever numbers were
                    // gathered before it are joined.
                    this.MultipleTraps.ForEach(p => List.Add(p.Number.ToString()));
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
                // Ordinal comparison against the formatted text, so writing "1, 3, 5" over the
                // default returns early while "1,3,5" is parsed again.
                if (String.Equals(this.MultipleTrapsValue, value, StringComparison.Ordinal))
                {
                    return;
                }

                try
                {
                    if (value != null)
                    {
                        try
                        {
                            // " 4 , ,7" yields traps 4 and 7, because blank pieces are skipped and
                            // the rest are trimmed; a piece such as "4a" makes Int32.Parse throw
                            // and the list is emptied.
                            string[] values = value.Split(',');
                            var List = new List<Trap>();
                            foreach (string str in values)
                            {
                                if (str.Trim() == "")
                                    continue;
                                List.Add(new Trap()
                                {
                                    Number = Int32.Parse(str.Trim())
                                });
                            }
                            this.MultipleTraps = List;
                        }
                        catch (Exception ex)
                        {
                            Utilities.Exc(ex);
                            this.MultipleTraps = new List<Trap>();
                        }
                    }
                    else
                    {
                        this.MultipleTraps = new List<Trap>();
                    }
                }
                catch (Exception ex)
                {
                    Utilities.Exc(ex);
                }
                OnPropertyChanged(PropertyNames.MultipleTrapsValue);
            }
        }

        private List<Trap> _MultipleTraps;
    }
}
