// Stand-in for DotnetPark.Commons.NDigester.Digester, which no registry serves: a rule-based
// XML-to-object reader on System.Xml, with only the members that BabelFish.ReaderCore calls.
// A rule names an element by its path from the root, such as PLANT_PROJECT/COLLECTION_ROOMS/ROOM.
// At the element's start its rules run in the order they were added, at its end in reverse.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Xml;

namespace DotnetPark.Commons.NDigester
{
    public class Digester
    {
        private class Rule
        {
            public string Pattern;
            public Action<XmlReader> Begin;
            public Action<string> End;
        }

        private readonly List<Rule> rules = new List<Rule>();
        private readonly List<object> stack = new List<object>();
        private object root;

        /// <summary>Creates an instance of type at the element's start and pops it at its end.</summary>
        public void AddObjectCreate(string pattern, Type type)
        {
            rules.Add(new Rule
            {
                Pattern = pattern,
                Begin = reader => stack.Add(Activator.CreateInstance(type)),
                End = text => { root = Top(0); stack.RemoveAt(stack.Count - 1); }
            });
        }

        /// <summary>Sets each attribute of the element on the top object's property of the same name.</summary>
        public void AddSetProperties(string pattern)
        {
            rules.Add(new Rule
            {
                Pattern = pattern,
                Begin = reader =>
                {
                    for (bool more = reader.MoveToFirstAttribute(); more; more = reader.MoveToNextAttribute())
                    {
                        if (Top(0).GetType().GetProperty(reader.Name) != null)
                            SetProperty(Top(0), reader.Name, reader.Value);
                    }
                    reader.MoveToElement();
                }
            });
        }

        /// <summary>Sets the element's trimmed text on the top object's property.</summary>
        public void AddPropertySetter(string pattern, string propertyName)
        {
            rules.Add(new Rule { Pattern = pattern, End = text => SetProperty(Top(0), propertyName, text.Trim()) });
        }

        /// <summary>Calls methodName on the object below the top, with the top object as its argument.</summary>
        public void AddSetNext(string pattern, string methodName)
        {
            rules.Add(new Rule
            {
                Pattern = pattern,
                End = text =>
                {
                    object child = Top(0), parent = Top(1);
                    MethodInfo method = parent.GetType().GetMethod(methodName, new[] { child.GetType() });
                    if (method == null)
                        throw new MissingMethodException(parent.GetType().FullName, methodName);
                    method.Invoke(parent, new[] { child });
                }
            });
        }

        /// <summary>Reads the file through the rules and returns the root object.</summary>
        public object Parse(string fileName)
        {
            stack.Clear();
            root = null;
            List<string> path = new List<string>();
            List<StringBuilder> texts = new List<StringBuilder>();
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Ignore;
            using (XmlReader reader = XmlReader.Create(fileName, settings))
            {
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            bool empty = reader.IsEmptyElement;
                            path.Add(reader.Name);
                            texts.Add(new StringBuilder());
                            foreach (Rule rule in Matching(path))
                                rule.Begin?.Invoke(reader);
                            if (empty)
                                EndElement(path, texts);
                            break;
                        case XmlNodeType.Text:
                        case XmlNodeType.CDATA:
                        case XmlNodeType.SignificantWhitespace:
                            texts[texts.Count - 1].Append(reader.Value);
                            break;
                        case XmlNodeType.EndElement:
                            EndElement(path, texts);
                            break;
                    }
                }
            }
            return root;
        }

        private void EndElement(List<string> path, List<StringBuilder> texts)
        {
            string text = texts[texts.Count - 1].ToString();
            List<Rule> matching = Matching(path);
            for (int i = matching.Count - 1; i >= 0; i--)
                matching[i].End?.Invoke(text);
            path.RemoveAt(path.Count - 1);
            texts.RemoveAt(texts.Count - 1);
        }

        private List<Rule> Matching(List<string> path)
        {
            string current = string.Join("/", path);
            return rules.FindAll(rule => rule.Pattern == current);
        }

        private object Top(int depth)
        {
            return stack[stack.Count - 1 - depth];
        }

        private static void SetProperty(object target, string name, string value)
        {
            PropertyInfo property = target.GetType().GetProperty(name);
            if (property == null)
                throw new MissingMemberException(target.GetType().FullName, name);
            property.SetValue(target, Convert.ChangeType(value, property.PropertyType));
        }
    }
}
