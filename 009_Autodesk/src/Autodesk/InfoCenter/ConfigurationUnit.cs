/*
 * Holds configured sources such as search locations, RSS feeds and channels, and keeps them in the
 * registry through a ConfigManager. Each collection owns one registry sub key. Units are stored
 * under child keys numbered from 0 in list order. Loading reads those children back in numeric
 * order. Saving deletes the whole sub key and rewrites it, so the registry always mirrors the
 * list.
 */
using System;
using System.Collections;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// One configured source: a search location, an RSS feed or a channel.
    /// </summary>
    public class ConfigurationUnit
    {
        /// <summary>
        /// The collection sub key the unit was created for, not the numbered child key it is saved
        /// under.
        /// </summary>
        public string SubKey;
        public string Name;
        public string Group;
        public string Url;
        public string Description;
        public string TimeStamp;
        /// <summary>
        /// The loader falls back to 5 when the registry lacks this value.
        /// </summary>
        public int DisplayNum;
        public bool Checked;

        public ConfigurationUnit(string subKey, string name, string group, string url, string description, string timeStamp, int displayNum, bool isChecked)
        {
            SubKey = subKey;
            Name = name;
            Group = group;
            Url = url;
            Description = description;
            TimeStamp = timeStamp;
            DisplayNum = displayNum;
            Checked = isChecked;
        }
    }

    /// <summary>
    /// The units kept under one registry sub key, one numbered key per unit.
    /// </summary>
    public class ConfigurationUnitCollection : IEnumerable
    {
        private ArrayList mUnits = new ArrayList();
        public string SubKey;

        public ConfigurationUnitCollection(string subKey)
        {
            SubKey = subKey;
        }

        public int Count { get { return mUnits.Count; } }

        public ConfigurationUnit this[int index] { get { return (ConfigurationUnit)mUnits[index]; } }

        /// <summary>
        /// The unit with this address, or null.
        /// </summary>
        public ConfigurationUnit this[string url]
        {
            // Returns the first unit with a matching Url; the list can hold duplicates.
            get
            {
                foreach (ConfigurationUnit unit in mUnits)
                    if (unit.Url == url) return unit;
                return null;
            }
        }

        public void Add(ConfigurationUnit unit)
        {
            mUnits.Add(unit);
        }

        /// <summary>
        /// Adds the same unit objects, so a change to a unit shows in both collections.
        /// </summary>
        public void Add(ConfigurationUnitCollection units)
        {
            mUnits.AddRange(units.mUnits);
        }

        public void Clear()
        {
            mUnits.Clear();
        }

        /// <summary>
        /// Removes the units with this address.
        /// </summary>
        public void Remove(string url)
        {
            // Walks backwards so that RemoveAt does not shift the units still to be checked.
            for (int i = mUnits.Count - 1; i >= 0; i--)
                if (this[i].Url == url) mUnits.RemoveAt(i);
        }

        public IEnumerator GetEnumerator()
        {
            return mUnits.GetEnumerator();
        }

        public void LoadFromRegistry(ConfigManager config)
        {
            mUnits.Clear();
            string[] keys = config.GetSubKeyNames(SubKey);
            // Sorted as numbers, so that "10" comes after "2" rather than before it as a string
            // sort would place it. A child key whose name is not a number makes int.Parse throw.
            Array.Sort(keys, (a, b) => int.Parse(a).CompareTo(int.Parse(b)));
            foreach (string key in keys)
            {
                string sub = SubKey + "\\" + key;
                mUnits.Add(new ConfigurationUnit(SubKey,
                    (string)config.ReadProperty(sub, "Name", ""),
                    (string)config.ReadProperty(sub, "Group", ""),
                    (string)config.ReadProperty(sub, "Url", ""),
                    (string)config.ReadProperty(sub, "Description", ""),
                    (string)config.ReadProperty(sub, "TimeStamp", ""),
                    Convert.ToInt32(config.ReadProperty(sub, "DisplayNum", 5)),
                    Convert.ToBoolean(config.ReadProperty(sub, "Checked", true))));
            }
        }

        public void SaveToRegistry(ConfigManager config)
        {
            // The old tree is deleted first so that no stale numbered keys remain. For example,
            // after three units shrink to two, key "2" would otherwise still load as a third unit.
            config.DeleteSubKey(SubKey);
            for (int i = 0; i < mUnits.Count; i++)
            {
                // Units are renumbered from 0 in list order, whatever their keys were at load.
                string sub = SubKey + "\\" + i;
                ConfigurationUnit unit = this[i];
                config.WriteProperty(sub, "Name", unit.Name);
                config.WriteProperty(sub, "Group", unit.Group);
                config.WriteProperty(sub, "Url", unit.Url);
                config.WriteProperty(sub, "Description", unit.Description);
                config.WriteProperty(sub, "TimeStamp", unit.TimeStamp);
                config.WriteProperty(sub, "DisplayNum", unit.DisplayNum);
                config.WriteProperty(sub, "Checked", unit.Checked);
            }
        }
    }
}
