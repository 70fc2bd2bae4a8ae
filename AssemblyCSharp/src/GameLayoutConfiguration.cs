using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// A layout: the screen size it was drawn for and the rect of each component, by name. A
    /// component's rect in a real rect comes from a matcher; an unknown name throws.
    /// </summary>
    [XmlType("Layout")]
    public class GameLayoutConfiguration
    {
        [XmlType("Component")]
        public class Component
        {
            [XmlAttribute]
            public string Name;
            [XmlAttribute]
            public float X;
            [XmlAttribute]
            public float Y;
            [XmlAttribute]
            public float Width;
            [XmlAttribute]
            public float Height;
        }

        [XmlAttribute]
        public string Name;
        [XmlAttribute]
        public int Width;
        [XmlAttribute]
        public int Height;
        [XmlElement("Component")]
        public List<Component> Components = new List<Component>();

        static IGameLayoutScreenMatcher mStretch = new GameStretchMatcher();

        public ScreenConfiguration OriginalConfiguration
        {
            get { return new ScreenConfiguration(Width, Height); }
        }

        /// <summary>
        /// The part of this layout inside the rect, as a layout of its own.
        /// </summary>
        public GameLayoutConfiguration ReduceTo(Rect to)
        {
            var reduced = new GameLayoutConfiguration { Name = Name, Width = (int)to.width, Height = (int)to.height };
            foreach (var c in Components)
            {
                reduced.Components.Add(new Component { Name = c.Name, X = c.X - to.x, Y = c.Y - to.y, Width = c.Width, Height = c.Height });
            }
            return reduced;
        }

        public Rect GetOriginalPosition(string name)
        {
            foreach (var c in Components)
            {
                if (c.Name == name)
                {
                    return new Rect(c.X, c.Y, c.Width, c.Height);
                }
            }
            throw new KeyNotFoundException("Layout " + Name + " has no component " + name);
        }

        /// <summary>
        /// The matcher given, else the default one, else a plain stretch. Mirrored components are
        /// placed as far from the right side as they were from the left.
        /// </summary>
        public Rect GetComponentPosition(string name, Rect within, IGameLayoutScreenMatcher overrideMatcher, IGameLayoutScreenMatcher defaultMatcher, bool mirror)
        {
            var position = GetOriginalPosition(name);
            if (mirror)
            {
                position.x = Width - position.xMax;
            }
            var matcher = overrideMatcher ?? defaultMatcher ?? mStretch;
            return matcher.Match(OriginalConfiguration, position, within);
        }
    }
}
