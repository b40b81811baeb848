// Stand-in for DevExpress criteria parsing/evaluation (CriteriaOperator.Parse, the tree list's filter helper): the forms the program
// builds — [Field] = / <> / < / > value, Contains/StartsWith/EndsWith([Field], 'text'), Not, And, Or, parentheses, '' escapes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using DevExpress.Data.Filtering;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Internal
{
    // Decides whether a node fits its tree's ActiveFilterCriteria.
    public class TreeListFilterHelper
    {
        readonly TreeList tree;
        public TreeListFilterHelper(TreeList tree) { this.tree = tree; }
        public bool Fit(TreeListNode node) => !(tree.ActiveFilterCriteria is CriteriaExpression c) || c.Fit(field => node[field]);
    }

    internal class CriteriaExpression : CriteriaOperator
    {
        readonly Func<Func<string, object>, object> eval;
        readonly string text;
        CriteriaExpression(string text, Func<Func<string, object>, object> eval) { this.text = text; this.eval = eval; }
        public bool Fit(Func<string, object> field) => eval(field) is bool b && b;
        public override string ToString() => text;

        public static CriteriaExpression Parse(string s)
        {
            var p = new Parser { toks = Tokens(s) };
            var e = p.Or();
            if (p.pos < p.toks.Count) throw new FormatException("Unexpected '" + p.toks[p.pos] + "' in filter: " + s);
            return new CriteriaExpression(s, e);
        }

        // Tokens: "[field", "'text", numbers/words, operators and punctuation.
        static List<string> Tokens(string s)
        {
            var t = new List<string>();
            for (int i = 0; i < s.Length;)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '[') { int j = s.IndexOf(']', i); t.Add("[" + s.Substring(i + 1, j - i - 1)); i = j + 1; continue; }
                if (c == '\'')
                {
                    var sb = new StringBuilder("'");
                    for (i++; i < s.Length; i++) { if (s[i] == '\'') { if (i + 1 < s.Length && s[i + 1] == '\'') { sb.Append('\''); i++; } else break; } else sb.Append(s[i]); }
                    t.Add(sb.ToString()); i++; continue;
                }
                if ("<>!=".IndexOf(c) >= 0) { int n = i + 1 < s.Length && "=>".IndexOf(s[i + 1]) >= 0 ? 2 : 1; t.Add(s.Substring(i, n)); i += n; continue; }
                if ("(),".IndexOf(c) >= 0) { t.Add(c.ToString()); i++; continue; }
                int k = i;
                while (k < s.Length && (char.IsLetterOrDigit(s[k]) || s[k] == '.' || s[k] == '_' || s[k] == '-' && k == i)) k++;
                if (k == i) throw new FormatException("Unexpected '" + c + "' in filter: " + s);
                t.Add(s.Substring(i, k - i)); i = k;
            }
            return t;
        }

        class Parser
        {
            public List<string> toks; public int pos;
            string Peek => pos < toks.Count ? toks[pos] : "";
            bool Take(string word) { if (string.Equals(Peek, word, StringComparison.OrdinalIgnoreCase)) { pos++; return true; } return false; }
            void Expect(string word) { if (!Take(word)) throw new FormatException("Expected '" + word + "' in filter"); }

            public Func<Func<string, object>, object> Or()
            {
                var l = And();
                while (Take("or")) { var a = l; var r = And(); l = f => Truth(a(f)) || Truth(r(f)); }
                return l;
            }
            Func<Func<string, object>, object> And()
            {
                var l = Unary();
                while (Take("and")) { var a = l; var r = Unary(); l = f => Truth(a(f)) && Truth(r(f)); }
                return l;
            }
            Func<Func<string, object>, object> Unary()
            {
                if (Take("not")) { var e = Unary(); return f => !Truth(e(f)); }
                var l = Operand();
                string op = Peek;
                // Only these eight comparison signs are read here. DevExpress criteria also accept
                // Like, In and Between, but here such a word is left unread and Parse throws a
                // FormatException for it.
                if (op == "=" || op == "==" || op == "<>" || op == "!=" || op == "<" || op == ">" || op == "<=" || op == ">=")
                {
                    pos++;
                    var r = Operand();
                    return f => Compare(op, l(f), r(f));
                }
                return l;
            }
            Func<Func<string, object>, object> Operand()
            {
                string t = Peek; pos++;
                if (t == "(")
                {
                    if (Take(")")) return f => true; // an empty group, as the program writes "()" when it has no clause, limits nothing
                    var e = Or(); Expect(")"); return e;
                }
                if (t.StartsWith("[")) { string name = t.Substring(1); return f => f(name); }
                if (t.StartsWith("'")) { string v = t.Substring(1); return f => v; }
                if (string.Equals(t, "true", StringComparison.OrdinalIgnoreCase)) return f => true;
                if (string.Equals(t, "false", StringComparison.OrdinalIgnoreCase)) return f => false;
                if (string.Equals(t, "null", StringComparison.OrdinalIgnoreCase)) return f => null;
                if (decimal.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out decimal d)) return f => d;
                if (Take("("))
                {
                    var args = new List<Func<Func<string, object>, object>>();
                    if (!Take(")")) { do args.Add(Or()); while (Take(",")); Expect(")"); }
                    string fn = t.ToLowerInvariant();
                    return f =>
                    {
                        string a = args.Count > 0 ? args[0](f) as string ?? Convert.ToString(args[0](f), CultureInfo.InvariantCulture) : null;
                        string b = args.Count > 1 ? Convert.ToString(args[1](f), CultureInfo.InvariantCulture) : null;
                        if (a == null || b == null) return false;
                        switch (fn)
                        {
                            case "contains": return a.IndexOf(b, StringComparison.Ordinal) >= 0;
                            case "startswith": return a.StartsWith(b, StringComparison.Ordinal);
                            case "endswith": return a.EndsWith(b, StringComparison.Ordinal);
                            // Any other function name, even one DevExpress evaluates such as Lower
                            // or IsNullOrEmpty, parses without error here. When a node is tested
                            // it throws only if it has two non-null arguments; with one argument
                            // or a null one it gives false instead.
                            default: throw new FormatException("Unknown filter function " + t);
                        }
                    };
                }
                throw new FormatException("Unexpected '" + t + "' in filter");
            }
            static bool Truth(object v) => v is bool b && b;
            static object Compare(string op, object a, object b)
            {
                if (a == null || b == null) return op == "<>" || op == "!=" ? a != b : op == "=" || op == "==" ? a == b : (object)false;
                int c;
                if (a is bool || b is bool) c = Convert.ToBoolean(a).CompareTo(Convert.ToBoolean(b is string s ? bool.Parse(s) : b));
                else if (IsNumber(a) && IsNumber(b)) c = Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
                else if (a is DateTime da && DateTime.TryParse(Convert.ToString(b, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime db)) c = da.CompareTo(db);
                else c = string.CompareOrdinal(Convert.ToString(a, CultureInfo.InvariantCulture), Convert.ToString(b, CultureInfo.InvariantCulture));
                switch (op) { case "<": return c < 0; case ">": return c > 0; case "<=": return c <= 0; case ">=": return c >= 0; case "<>": case "!=": return c != 0; default: return c == 0; }
            }
            static bool IsNumber(object v) => v is int || v is long || v is short || v is byte || v is decimal || v is double || v is float || v is uint || v is ulong;
        }
    }
}
