// Stands in for Microsoft.Web.Administration's configuration API (Configuration, ConfigurationSection,
// ConfigurationElement, ConfigurationElementCollection): sections of the stand-in state, per site or host-wide.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Web.Administration
{
    public sealed class Configuration
    {
        private readonly ServerManager manager;
        private readonly string scope;

        internal Configuration(ServerManager manager, string scope)
        {
            this.manager = manager;
            this.scope = scope;
        }

        public ConfigurationSection GetSection(string sectionPath)
        {
            // Any section path is accepted here and created empty on first use, while IIS throws
            // for a section path that its configuration schema does not declare.
            var state = manager.State.Sections.FirstOrDefault(s => s.Scope == scope && s.Path == sectionPath);
            if (state == null)
            {
                state = new SectionState { Scope = scope, Path = sectionPath };
                manager.State.Sections.Add(state);
            }
            return new ConfigurationSection(state);
        }
    }

    public sealed class ConfigurationAttribute
    {
        private readonly List<AttributeState> attributes;
        private readonly string name;

        internal ConfigurationAttribute(List<AttributeState> attributes, string name)
        {
            this.attributes = attributes;
            this.name = name;
        }

        public string Name => name;

        public object Value
        {
            get => attributes.FirstOrDefault(a => a.Name == name)?.Value;
            set => ConfigurationElement.Set(attributes, name, value);
        }
    }

    public sealed class ConfigurationAttributeCollection
    {
        private readonly List<AttributeState> attributes;
        internal ConfigurationAttributeCollection(List<AttributeState> attributes) { this.attributes = attributes; }

        public ConfigurationAttribute this[string name] => new ConfigurationAttribute(attributes, name);
    }

    public class ConfigurationElement
    {
        internal List<AttributeState> AttributeStates { get; }

        internal ConfigurationElement(List<AttributeState> attributes) { AttributeStates = attributes; }

        public ConfigurationAttributeCollection Attributes => new ConfigurationAttributeCollection(AttributeStates);

        public object this[string attributeName]
        {
            get => GetAttributeValue(attributeName);
            set => SetAttributeValue(attributeName, value);
        }

        /// <summary>
        /// Values come back as the stored strings, so a bool set as true reads back as "true", and
        /// an attribute never set gives null; IIS returns values typed by its schema, gives schema
        /// defaults for unset attributes, and throws for an attribute name the schema lacks.
        /// </summary>
        public object GetAttributeValue(string attributeName) => AttributeStates.FirstOrDefault(a => a.Name == attributeName)?.Value;

        public void SetAttributeValue(string attributeName, object value) => Set(AttributeStates, attributeName, value);

        internal static void Set(List<AttributeState> attributes, string name, object value)
        {
            attributes.RemoveAll(a => a.Name == name);
            var text = value is bool b ? (b ? "true" : "false") : value?.ToString();
            attributes.Add(new AttributeState { Name = name, Value = text });
        }
    }

    public sealed class ConfigurationSection : ConfigurationElement
    {
        private readonly SectionState state;

        internal ConfigurationSection(SectionState state) : base(state.Attributes) { this.state = state; }

        public ConfigurationElementCollection GetCollection() => GetCollection("");

        public ConfigurationElementCollection GetCollection(string collectionName)
        {
            var collection = state.Collections.FirstOrDefault(c => c.Name == collectionName);
            if (collection == null)
            {
                collection = new CollectionState { Name = collectionName };
                state.Collections.Add(collection);
            }
            return new ConfigurationElementCollection(collection);
        }
    }

    public sealed class ConfigurationElementCollection : IEnumerable<ConfigurationElement>
    {
        private readonly CollectionState state;
        internal ConfigurationElementCollection(CollectionState state) { this.state = state; }

        public int Count => state.Elements.Count;

        public ConfigurationElement CreateElement(string elementTagName)
        {
            return new CollectionElement(new ElementState { ElementName = elementTagName });
        }

        public void Clear() => state.Elements.Clear();

        /// <summary>
        /// Elements are inserted here with no check on their unique key, while IIS throws when an
        /// added element's key matches an existing entry.
        /// </summary>
        public ConfigurationElement AddAt(int index, ConfigurationElement element)
        {
            state.Elements.Insert(index, ((CollectionElement)element).State);
            return element;
        }

        public ConfigurationElement Add(ConfigurationElement element) => AddAt(state.Elements.Count, element);

        public IEnumerator<ConfigurationElement> GetEnumerator() =>
            state.Elements.Select(e => (ConfigurationElement)new CollectionElement(e)).ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private sealed class CollectionElement : ConfigurationElement
        {
            public ElementState State { get; }
            public CollectionElement(ElementState state) : base(state.Attributes) { State = state; }
        }
    }
}
