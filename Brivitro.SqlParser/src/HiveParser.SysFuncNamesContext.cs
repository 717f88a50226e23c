/*
 * Exposes each token a sysFuncNames node may hold through its own accessor: logical keywords,
 * conditional keywords, FLOOR, type names, comparison operators and arithmetic signs. Every
 * accessor returns the node's first child of its exact token type, or null, so a caller finds the
 * matched name by testing the accessors in turn.
 */
using System.Diagnostics;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class HiveParser : Parser {
	public partial class SysFuncNamesContext : ParserRuleContext {
		/// <summary>
		/// AND, OR and NOT, plus LIKE, each get their own accessor, so a node whose child is KW_OR
		/// returns null from KW_AND().
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_AND() { return GetToken(HiveParser.KW_AND, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_OR() { return GetToken(HiveParser.KW_OR, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_NOT() { return GetToken(HiveParser.KW_NOT, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_LIKE() { return GetToken(HiveParser.KW_LIKE, 0); }
		/// <summary>
		/// IF, CASE and WHEN are matched by token type, never by the token's text.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_IF() { return GetToken(HiveParser.KW_IF, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_CASE() { return GetToken(HiveParser.KW_CASE, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_WHEN() { return GetToken(HiveParser.KW_WHEN, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_FLOOR() { return GetToken(HiveParser.KW_FLOOR, 0); }
		/// <summary>
		/// The integer type names TINYINT, SMALLINT, INT and BIGINT are separate token types, so
		/// INT() does not match a BIGINT child.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_TINYINT() { return GetToken(HiveParser.KW_TINYINT, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_SMALLINT() { return GetToken(HiveParser.KW_SMALLINT, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_INT() { return GetToken(HiveParser.KW_INT, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_BIGINT() { return GetToken(HiveParser.KW_BIGINT, 0); }
		/// <summary>
		/// FLOAT, DOUBLE, BOOLEAN, STRING and BINARY follow the same rule: one accessor per token
		/// type, each reading index 0.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_FLOAT() { return GetToken(HiveParser.KW_FLOAT, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_DOUBLE() { return GetToken(HiveParser.KW_DOUBLE, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_BOOLEAN() { return GetToken(HiveParser.KW_BOOLEAN, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_STRING() { return GetToken(HiveParser.KW_STRING, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_BINARY() { return GetToken(HiveParser.KW_BINARY, 0); }
		/// <summary>
		/// The complex type keywords ARRAY, MAP, STRUCT and UNIONTYPE are looked up the same way as
		/// the simple ones.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_ARRAY() { return GetToken(HiveParser.KW_ARRAY, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_MAP() { return GetToken(HiveParser.KW_MAP, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_STRUCT() { return GetToken(HiveParser.KW_STRUCT, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode KW_UNIONTYPE() { return GetToken(HiveParser.KW_UNIONTYPE, 0); }
		/// <summary>
		/// EQUAL and EQUAL_NS are distinct token types, so EQUAL() returns null for a node whose
		/// child is EQUAL_NS, and the other way round.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode EQUAL() { return GetToken(HiveParser.EQUAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode EQUAL_NS() { return GetToken(HiveParser.EQUAL_NS, 0); }
		/// <summary>
		/// These ordering comparisons mirror those of dropPartitionOperator, but here the lookups
		/// run on this node's own children rather than on a nested operator node.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode NOTEQUAL() { return GetToken(HiveParser.NOTEQUAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode LESSTHANOREQUALTO() { return GetToken(HiveParser.LESSTHANOREQUALTO, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode LESSTHAN() { return GetToken(HiveParser.LESSTHAN, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode GREATERTHANOREQUALTO() { return GetToken(HiveParser.GREATERTHANOREQUALTO, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode GREATERTHAN() { return GetToken(HiveParser.GREATERTHAN, 0); }
		/// <summary>
		/// DIVIDE, PLUS and MINUS end the list; as with every accessor here, a missing token yields
		/// null rather than an exception.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode DIVIDE() { return GetToken(HiveParser.DIVIDE, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode PLUS() { return GetToken(HiveParser.PLUS, 0); }
		[System.Diagnostics.DebuggerNonUserCode] public ITerminalNode MINUS() { return GetToken(HiveParser.MINUS, 0); }
	}
}
