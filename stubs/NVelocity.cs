// Stands in for NVelocity (VelocityEngine, Template, VelocityContext) and Commons.Collections
// (ExtendedProperties), which no package serves. It merges the print templates under Printer\
// with the VTL the program's templates use: $name, $!name, ${name}, $a.Prop, $a.Method(args),
// #set, #if/#elseif/#else/#end, #foreach($x in $list) (with $velocityCount), ## and #* *#.
// A directive alone on its line takes the line with it, as Velocity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using Commons.Collections;
using NVelocity.Context;

namespace Commons.Collections
{
    public class ExtendedProperties : Hashtable
    {
        public void SetProperty(string key, object value)
        {
            this[key] = value;
        }
    }
}

namespace NVelocity.Context
{
    public interface IContext
    {
        object Put(string key, object value);
        object Get(string key);
    }
}

namespace NVelocity
{
    public class VelocityContext : IContext
    {
        private Hashtable values = new Hashtable();

        public object Put(string key, object value)
        {
            object old = values[key];
            values[key] = value;
            return old;
        }

        public object Get(string key)
        {
            return values[key];
        }
    }

    public class Template
    {
        private List<Action<IContext, TextWriter>> nodes;

        internal Template(string text)
        {
            nodes = new Vtl(text).Parse();
        }

        public void Merge(IContext context, TextWriter writer)
        {
            foreach (Action<IContext, TextWriter> n in nodes) n(context, writer);
        }
    }

    /// <summary>Parses VTL into render actions; expressions become functions of the context.</summary>
    internal class Vtl
    {
        private string s;
        private int p;
        private Func<IContext, object> cond;   // the condition read with an #elseif

        internal Vtl(string text)
        {
            s = text;
        }

        internal List<Action<IContext, TextWriter>> Parse()
        {
            List<Action<IContext, TextWriter>> all = new List<Action<IContext, TextWriter>>();
            string stop;
            // Velocity rejects an unmatched #end, #else or #elseif with a parse error; here Parse
            // simply goes on with the text after it.
            do { all.AddRange(Block(out stop)); } while (stop != null);  // a stray #end/#else is dropped
            return all;
        }

        private List<Action<IContext, TextWriter>> Block(out string stop)
        {
            List<Action<IContext, TextWriter>> nodes = new List<Action<IContext, TextWriter>>();
            StringBuilder text = new StringBuilder();
            stop = null;
            while (p < s.Length && stop == null)
            {
                int start = p;
                if (At("##")) { while (p < s.Length && s[p] != '\n') p++; p++; continue; }
                if (At("#*")) { int e = s.IndexOf("*#", p + 2); p = e < 0 ? s.Length : e + 2; continue; }
                string name = s[p] == '#' ? DirectiveName() : null;
                if (name != null)
                {
                    string var = null;
                    Func<IContext, object> e = null;
                    if (name == "set" || name == "foreach") { Expect('('); Expect('$'); var = Ident(); }
                    if (name == "set") Expect('=');
                    if (name == "foreach") { Skip(); if (At("in")) p += 2; }
                    if (name == "if" || name == "elseif") Expect('(');
                    if (var != null || name == "if" || name == "elseif") { e = Or(); Expect(')'); }
                    int ws = 0;
                    while (ws < start && (s[start - ws - 1] == ' ' || s[start - ws - 1] == '\t')) ws++;
                    if ((start - ws == 0 || s[start - ws - 1] == '\n') && GobbleLineEnd()) text.Length -= Math.Min(ws, text.Length);
                    Flush(nodes, text);
                    if (name == "set") nodes.Add((c, w) => { object v = e(c); if (v != null) c.Put(var, v); });
                    else if (name == "if") nodes.Add(If(e));
                    else if (name == "foreach") nodes.Add(Foreach(var, e));
                    else { stop = name; cond = e; }
                    continue;
                }
                // A backslash escapes nothing here: in Velocity \$name prints $name literally,
                // while this copies the backslash and still renders the reference that follows.
                if (s[p] == '$')
                {
                    string raw;
                    bool silent;
                    Func<IContext, object> r = Reference(out raw, out silent);
                    if (r != null)
                    {
                        Flush(nodes, text);
                        nodes.Add((c, w) => { object v = r(c); if (v != null) w.Write(Str(v)); else if (!silent) w.Write(raw); });
                        continue;
                    }
                }
                text.Append(s[p++]);
            }
            Flush(nodes, text);
            return nodes;
        }

        private static void Flush(List<Action<IContext, TextWriter>> nodes, StringBuilder text)
        {
            if (text.Length == 0) return;
            string t = text.ToString();
            nodes.Add((c, w) => w.Write(t));
            text.Length = 0;
        }

        // After a directive: if only blanks remain on the line, consume them and the line break.
        private bool GobbleLineEnd()
        {
            int q = p;
            while (q < s.Length && (s[q] == ' ' || s[q] == '\t' || s[q] == '\r')) q++;
            if (q < s.Length && s[q] != '\n') return false;
            p = Math.Min(q + 1, s.Length);
            return true;
        }

        private bool At(string t)
        {
            return string.CompareOrdinal(s, p, t, 0, t.Length) == 0;
        }

        private string DirectiveName()
        {
            int q = p + 1;
            bool brace = q < s.Length && s[q] == '{';
            if (brace) q++;
            int b = q;
            while (q < s.Length && char.IsLetter(s[q])) q++;
            string name = s.Substring(b, q - b);
            if (brace) { if (q < s.Length && s[q] == '}') q++; else return null; }
            // Only these six directives are recognised; #parse, #include, #macro, #break, #stop
            // and any other #word stay in the output as plain text, where Velocity runs the ones
            // it defines.
            if (Array.IndexOf(new string[] { "set", "if", "elseif", "else", "end", "foreach" }, name) < 0) return null;
            p = q;
            return name;
        }

        private Action<IContext, TextWriter> If(Func<IContext, object> first)
        {
            List<Func<IContext, object>> conds = new List<Func<IContext, object>>();
            List<List<Action<IContext, TextWriter>>> bodies = new List<List<Action<IContext, TextWriter>>>();
            string stop = "elseif";
            cond = first;
            // An #if left open at the end of the text just runs to the end here, and the same
            // holds for the missing #end of an #if with no #else; Velocity reports the missing
            // #end as a parse error.
            while (stop == "elseif")
            {
                conds.Add(cond);
                bodies.Add(Block(out stop));
            }
            List<Action<IContext, TextWriter>> other = stop == "else" ? Block(out stop) : null;
            return (c, w) =>
            {
                for (int i = 0; i < conds.Count; i++)
                    if (Truth(conds[i](c))) { Run(bodies[i], c, w); return; }
                if (other != null) Run(other, c, w);
            };
        }

        private Action<IContext, TextWriter> Foreach(string name, Func<IContext, object> list)
        {
            string stop;
            // An unclosed #foreach body likewise ends at the end of the text without any error,
            // unlike Velocity.
            List<Action<IContext, TextWriter>> body = Block(out stop);
            return (c, w) =>
            {
                IEnumerable items = list(c) as IEnumerable;
                if (items == null || items is string) return;
                object before = c.Get(name), count = c.Get("velocityCount");
                int n = 0;
                foreach (object item in items)
                {
                    c.Put(name, item);
                    c.Put("velocityCount", ++n);
                    Run(body, c, w);
                }
                c.Put(name, before);
                c.Put("velocityCount", count);
            };
        }

        private static void Run(List<Action<IContext, TextWriter>> body, IContext c, TextWriter w)
        {
            foreach (Action<IContext, TextWriter> n in body) n(c, w);
        }

        // $name, $!name, ${name}, then .Prop or .Method(args) steps; null when the text is no reference.
        private Func<IContext, object> Reference(out string raw, out bool silent)
        {
            int start = p;
            raw = null;
            p++;
            silent = p < s.Length && s[p] == '!';
            if (silent) p++;
            bool brace = p < s.Length && s[p] == '{';
            if (brace) p++;
            string id = Ident();
            if (id == null) { p = start; return null; }
            Func<IContext, object> f = c => c.Get(id);
            while (p + 1 < s.Length && s[p] == '.' && (char.IsLetter(s[p + 1]) || s[p + 1] == '_'))
            {
                p++;
                string member = Ident();
                Func<IContext, object>[] args = null;
                if (p < s.Length && s[p] == '(')
                {
                    p++;
                    List<Func<IContext, object>> list = new List<Func<IContext, object>>();
                    Skip();
                    while (p < s.Length && s[p] != ')')
                    {
                        list.Add(Or());
                        Skip();
                        if (p < s.Length && s[p] == ',') p++;
                    }
                    p++;
                    args = list.ToArray();
                }
                Func<IContext, object> target = f;
                f = c => Member(target(c), member, args == null ? null : Array.ConvertAll(args, a => a(c)));
            }
            if (brace) { if (p < s.Length && s[p] == '}') p++; else { p = start; return null; } }
            raw = s.Substring(start, p - start);
            return f;
        }

        private string Ident()
        {
            int b = p;
            while (p < s.Length && (char.IsLetterOrDigit(s[p]) || s[p] == '_')) p++;
            if (p == b || !(char.IsLetter(s[b]) || s[b] == '_')) { p = b; return null; }
            return s.Substring(b, p - b);
        }

        private void Skip()
        {
            while (p < s.Length && char.IsWhiteSpace(s[p])) p++;
        }

        private void Expect(char ch)
        {
            Skip();
            if (p >= s.Length || s[p] != ch)
                throw new FormatException("Template error at " + p + ": '" + ch + "' expected");
            p++;
        }

        private bool Op(string op)
        {
            Skip();
            if (!At(op)) return false;
            p += op.Length;
            return true;
        }

        private Func<IContext, object> Or()
        {
            Func<IContext, object> a = And();
            while (Op("||")) { Func<IContext, object> l = a, r = And(); a = c => Truth(l(c)) || Truth(r(c)); }
            return a;
        }

        private Func<IContext, object> And()
        {
            Func<IContext, object> a = Compare();
            while (Op("&&")) { Func<IContext, object> l = a, r = Compare(); a = c => Truth(l(c)) && Truth(r(c)); }
            return a;
        }

        private Func<IContext, object> Compare()
        {
            Func<IContext, object> l = Sum();
            foreach (string op in new string[] { "==", "!=", "<=", ">=", "<", ">" })
            {
                if (!Op(op)) continue;
                Func<IContext, object> r = Sum();
                return c => Cmp(op, l(c), r(c));
            }
            return l;
        }

        private Func<IContext, object> Sum()
        {
            Func<IContext, object> a = Product();
            for (Skip(); p < s.Length && (s[p] == '+' || s[p] == '-'); Skip())
            {
                char op = s[p++];
                Func<IContext, object> l = a, r = Product();
                a = c => Arith(op, l(c), r(c));
            }
            return a;
        }

        private Func<IContext, object> Product()
        {
            Func<IContext, object> a = Unary();
            for (Skip(); p < s.Length && (s[p] == '*' || s[p] == '/' || s[p] == '%'); Skip())
            {
                char op = s[p++];
                Func<IContext, object> l = a, r = Unary();
                a = c => Arith(op, l(c), r(c));
            }
            return a;
        }

        private Func<IContext, object> Unary()
        {
            Skip();
            if (At("!") && !At("!="))
            {
                p++;
                Func<IContext, object> e = Unary();
                return c => !Truth(e(c));
            }
            if (At("(")) { p++; Func<IContext, object> e = Or(); Expect(')'); return e; }
            if (At("$"))
            {
                string raw; bool silent;
                Func<IContext, object> r = Reference(out raw, out silent);
                if (r != null) return r;
            }
            if (At("\"") || At("'"))
            {
                char q = s[p];
                int e = s.IndexOf(q, p + 1);
                if (e < 0) e = s.Length;
                string lit = s.Substring(p + 1, e - p - 1);
                p = Math.Min(e + 1, s.Length);
                if (q == '\'' || lit.IndexOf('$') < 0) return c => lit;
                Template inner = new Template(lit);
                return c => { StringWriter w = new StringWriter(); inner.Merge(c, w); return w.ToString(); };
            }
            int b = p;
            if (At("-")) p++;
            while (p < s.Length && (char.IsDigit(s[p]) || s[p] == '.')) p++;
            string num = s.Substring(b, p - b);
            if (num.Length > 0 && num != "-")
            {
                object v = num.IndexOf('.') >= 0 ? (object)double.Parse(num, CultureInfo.InvariantCulture) : int.Parse(num, CultureInfo.InvariantCulture);
                return c => v;
            }
            p = b;
            string word = Ident();
            if (word == "true" || word == "false") { bool v = word == "true"; return c => v; }
            if (word == "null") return c => null;
            // List literals such as [a, b], ranges such as [1..3] and map literals, which Velocity
            // accepts as values, reach this throw here.
            throw new FormatException("Template error at " + b + ": value expected");
        }

        private static bool Truth(object v)
        {
            return v is bool ? (bool)v : v != null;
        }

        private static bool IsNumber(object v)
        {
            return v is int || v is long || v is short || v is byte || v is double || v is float || v is decimal;
        }

        private static object Cmp(string op, object l, object r)
        {
            int d;
            if (IsNumber(l) && IsNumber(r)) d = Convert.ToDouble(l).CompareTo(Convert.ToDouble(r));
            else if (op == "==" || op == "!=") d = Equals(Str(l), Str(r)) && (l == null) == (r == null) ? 0 : 1;
            else d = string.CompareOrdinal(Str(l), Str(r));
            switch (op)
            {
                case "==": return d == 0;
                case "!=": return d != 0;
                case "<": return d < 0;
                case ">": return d > 0;
                case "<=": return d <= 0;
                default: return d >= 0;
            }
        }

        private static object Arith(char op, object l, object r)
        {
            if (!IsNumber(l) || !IsNumber(r)) return null;
            if ((l is int || l is long) && (r is int || r is long))
            {
                long a = Convert.ToInt64(l), b = Convert.ToInt64(r);
                if ((op == '/' || op == '%') && b == 0) return null;
                long v = op == '+' ? a + b : op == '-' ? a - b : op == '*' ? a * b : op == '/' ? a / b : a % b;
                return v >= int.MinValue && v <= int.MaxValue ? (object)(int)v : v;
            }
            double x = Convert.ToDouble(l), y = Convert.ToDouble(r);
            return op == '+' ? x + y : op == '-' ? x - y : op == '*' ? x * y : op == '/' ? x / y : x % y;
        }

        private static string Str(object v)
        {
            return v == null ? "" : v.ToString();
        }

        // $a.b reads a property, field, dictionary key or getB(); $a.m(x) calls the method m that
        // takes that many arguments (names match without regard to case, as NVelocity does).
        private static object Member(object target, string name, object[] args)
        {
            if (target == null) return null;
            Type t = target.GetType();
            BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
            if (args == null)
            {
                foreach (PropertyInfo pi in t.GetProperties(flags))
                    if (string.Equals(pi.Name, name, StringComparison.OrdinalIgnoreCase) && pi.GetIndexParameters().Length == 0)
                        return pi.GetValue(target, null);
                FieldInfo fi = t.GetField(name, flags);
                if (fi != null) return fi.GetValue(target);
                if (target is IDictionary) return ((IDictionary)target)[name];
                args = new object[0];
                name = "get" + name;
            }
            foreach (MethodInfo m in t.GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (!string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase) || ps.Length != args.Length) continue;
                object[] conv = new object[args.Length];
                try
                {
                    for (int i = 0; i < args.Length; i++)
                        conv[i] = args[i] == null || ps[i].ParameterType.IsInstanceOfType(args[i]) ? args[i]
                            : Convert.ChangeType(args[i], ps[i].ParameterType, CultureInfo.InvariantCulture);
                }
                catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is OverflowException)
                {
                    continue;
                }
                return m.Invoke(target, conv);
            }
            return null;
        }
    }
}

namespace NVelocity.App
{
    public class VelocityEngine
    {
        private string path = "";

        public void Init(ExtendedProperties props)
        {
            // Init reads this one property and ignores every other, so loader, cache and encoding
            // settings passed in have no effect in this stub.
            path = Convert.ToString(props["file.resource.loader.path"]);
        }

        public Template GetTemplate(string name)
        {
            string file = Path.Combine(path, name).Replace('\\', Path.DirectorySeparatorChar);
            // A missing template throws FileNotFoundException from File.ReadAllText, where
            // NVelocity throws ResourceNotFoundException.
            return new Template(File.ReadAllText(file));
        }
    }
}
