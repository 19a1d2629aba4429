// Stand-in for Spring.NET's Spring.Context.Support.XmlApplicationContext (Spring.NET is not served by NuGet here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using Spring.Objects.Factory;
using Spring.Objects.Factory.Config;

namespace Spring.Context.Support
{
    /// <summary>
    /// Reads the &lt;object id="..." type="..."&gt; definitions of Spring.NET object files, with
    /// their &lt;constructor-arg&gt; and &lt;property&gt; elements (ref="..." or value="..."); a later
    /// file's definition replaces an earlier one with the same id. Every object is created once, in
    /// definition order, and the same instance is handed to every caller. Post-processors are
    /// created first and are handed each other object, so that they may wrap it.
    /// </summary>
    public class XmlApplicationContext : IApplicationContext
    {
        private readonly List<string> names = new List<string>();

        private readonly Dictionary<string, XmlElement> definitions = new Dictionary<string, XmlElement>();

        private readonly Dictionary<string, object> objects = new Dictionary<string, object>();

        private readonly HashSet<string> inCreation = new HashSet<string>();

        private readonly List<IObjectPostProcessor> postProcessors = new List<IObjectPostProcessor>();

        public XmlApplicationContext(string[] locations)
        {
            foreach (string location in locations)
            {
                var document = new XmlDocument();
                document.Load(location);
                foreach (XmlElement definition in Children(document.DocumentElement, "object"))
                {
                    string name = definition.GetAttribute("id");
                    if (!definitions.ContainsKey(name)) names.Add(name);
                    definitions[name] = definition;
                }
            }

            foreach (string name in names.Where(name => typeof(IObjectPostProcessor).IsAssignableFrom(GetDefinedType(name))))
            {
                postProcessors.Add((IObjectPostProcessor)this[name]);
            }
            foreach (string name in names.Where(name => !objects.ContainsKey(name)))
            {
                Create(name);
            }
        }

        public object this[string name]
        {
            get
            {
                object instance;
                if (objects.TryGetValue(name, out instance)) return instance;
                if (!definitions.ContainsKey(name)) throw new NoSuchObjectDefinitionException(name);
                return Create(name);
            }
        }

        public IDictionary GetObjectsOfType(Type type)
        {
            var found = new Hashtable();
            // An object that is still being created is left out, so that it is never handed on
            // half configured.
            foreach (string name in names.Where(name => !inCreation.Contains(name) && type.IsAssignableFrom(GetDefinedType(name))))
            {
                found[name] = this[name];
            }
            return found;
        }

        public void Dispose()
        {
            foreach (IDisposable disposable in objects.Values.OfType<IDisposable>())
            {
                disposable.Dispose();
            }
            objects.Clear();
        }

        private object Create(string name)
        {
            XmlElement definition = definitions[name];
            Type type = GetDefinedType(name);
            inCreation.Add(name);

            object[] arguments = Children(definition, "constructor-arg").Select(Resolve).ToArray();
            ConstructorInfo constructor = type.GetConstructors().First(c => c.GetParameters().Length == arguments.Length);
            ParameterInfo[] parameters = constructor.GetParameters();
            object instance = constructor.Invoke(arguments.Select((argument, i) => Convert(argument, parameters[i].ParameterType)).ToArray());
            // Kept before its properties are set, so that objects that refer to each other meet.
            objects[name] = instance;

            foreach (XmlElement property in Children(definition, "property"))
            {
                PropertyInfo propertyInfo = type.GetProperty(property.GetAttribute("name"));
                propertyInfo.SetValue(instance, Convert(Resolve(property), propertyInfo.PropertyType), null);
            }
            var aware = instance as IApplicationContextAware;
            if (aware != null) aware.ApplicationContext = this;

            foreach (IObjectPostProcessor postProcessor in postProcessors)
            {
                instance = postProcessor.PostProcessAfterInitialization(instance, name);
            }
            objects[name] = instance;
            inCreation.Remove(name);
            return instance;
        }

        private Type GetDefinedType(string name)
        {
            return Type.GetType(definitions[name].GetAttribute("type"), true);
        }

        private object Resolve(XmlElement element)
        {
            return element.HasAttribute("ref") ? this[element.GetAttribute("ref")] : element.GetAttribute("value");
        }

        private static object Convert(object value, Type type)
        {
            var text = value as string;
            if (text == null || type == typeof(string) || type == typeof(object)) return value;
            if (type == typeof(Type)) return Type.GetType(text, true);
            return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        private static IEnumerable<XmlElement> Children(XmlElement parent, string localName)
        {
            return parent.ChildNodes.OfType<XmlElement>().Where(element => element.LocalName == localName);
        }
    }
}
