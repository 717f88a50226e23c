namespace Brivitro.SqlParser {
using System;
using System.Diagnostics;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.9.1")]
[System.CLSCompliant(false)]
public partial class HiveParser : Parser {
	public partial class SysFuncNamesContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode STAR() { return GetToken(HiveParser.STAR, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode MOD() { return GetToken(HiveParser.MOD, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DIV() { return GetToken(HiveParser.DIV, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode AMPERSAND() { return GetToken(HiveParser.AMPERSAND, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TILDE() { return GetToken(HiveParser.TILDE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode BITWISEOR() { return GetToken(HiveParser.BITWISEOR, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode BITWISEXOR() { return GetToken(HiveParser.BITWISEXOR, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_RLIKE() { return GetToken(HiveParser.KW_RLIKE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_REGEXP() { return GetToken(HiveParser.KW_REGEXP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_IN() { return GetToken(HiveParser.KW_IN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_BETWEEN() { return GetToken(HiveParser.KW_BETWEEN, 0); }
		public SysFuncNamesContext( ParserRuleContext parent, int invokingState )
			: base( parent, invokingState )
		{
		}
		public override int RuleIndex { get { return RULE_sysFuncNames; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule( IParseTreeListener listener ) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterSysFuncNames(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule( IParseTreeListener listener ) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitSysFuncNames(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitSysFuncNames(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class DescFuncNamesContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public SysFuncNamesContext sysFuncNames() {
			return GetRuleContext<SysFuncNamesContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode StringLiteral() { return GetToken(HiveParser.StringLiteral, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public FunctionIdentifierContext functionIdentifier() {
			return GetRuleContext<FunctionIdentifierContext>(0);
		}
		public DescFuncNamesContext( ParserRuleContext parent, int invokingState )
			: base( parent, invokingState )
		{
		}
		public override int RuleIndex { get { return RULE_descFuncNames; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule( IParseTreeListener listener ) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterDescFuncNames(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule( IParseTreeListener listener ) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitDescFuncNames(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitDescFuncNames(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class IdentifierContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode Identifier() { return GetToken(HiveParser.Identifier, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public NonReservedContext nonReserved() {
			return GetRuleContext<NonReservedContext>(0);
		}
		public IdentifierContext( ParserRuleContext parent, int invokingState )
			: base( parent, invokingState )
		{
		}
		public override int RuleIndex { get { return RULE_identifier; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule( IParseTreeListener listener ) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterIdentifier(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule( IParseTreeListener listener ) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitIdentifier(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitIdentifier(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class FunctionIdentifierContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext[] identifier() {
			return GetRuleContexts<IdentifierContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier(int i) {
			return GetRuleContext<IdentifierContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DOT() { return GetToken(HiveParser.DOT, 0); }
		public FunctionIdentifierContext( ParserRuleContext parent, int invokingState )
			: base( parent, invokingState )
		{
		}
		public override int RuleIndex { get { return RULE_functionIdentifier; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule( IParseTreeListener listener ) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterFunctionIdentifier(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule( IParseTreeListener listener ) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitFunctionIdentifier(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitFunctionIdentifier(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class PrincipalIdentifierContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode QuotedIdentifier() { return GetToken(HiveParser.QuotedIdentifier, 0); }
		public PrincipalIdentifierContext( ParserRuleContext parent, int invokingState )
			: base( parent, invokingState )
		{
		}
		public override int RuleIndex { get { return RULE_principalIdentifier; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule( IParseTreeListener listener ) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterPrincipalIdentifier(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule( IParseTreeListener listener ) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitPrincipalIdentifier(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitPrincipalIdentifier(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class NonReservedContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ABORT() { return GetToken(HiveParser.KW_ABORT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ADD() { return GetToken(HiveParser.KW_ADD, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ADMIN() { return GetToken(HiveParser.KW_ADMIN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_AFTER() { return GetToken(HiveParser.KW_AFTER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ANALYZE() { return GetToken(HiveParser.KW_ANALYZE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ARCHIVE() { return GetToken(HiveParser.KW_ARCHIVE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ASC() { return GetToken(HiveParser.KW_ASC, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_BEFORE() { return GetToken(HiveParser.KW_BEFORE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_BUCKET() { return GetToken(HiveParser.KW_BUCKET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_BUCKETS() { return GetToken(HiveParser.KW_BUCKETS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_CASCADE() { return GetToken(HiveParser.KW_CASCADE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_CHANGE() { return GetToken(HiveParser.KW_CHANGE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_CHECK() { return GetToken(HiveParser.KW_CHECK, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_CLUSTER() { return GetToken(HiveParser.KW_CLUSTER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_CLUSTERED() { return GetToken(HiveParser.KW_CLUSTERED, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_CLUSTERSTATUS() { return GetToken(HiveParser.KW_CLUSTERSTATUS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_COLLECTION() { return GetToken(HiveParser.KW_COLLECTION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_COLUMNS() { return GetToken(HiveParser.KW_COLUMNS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_COMMENT() { return GetToken(HiveParser.KW_COMMENT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_COMPACT() { return GetToken(HiveParser.KW_COMPACT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_COMPACTIONS() { return GetToken(HiveParser.KW_COMPACTIONS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_COMPUTE() { return GetToken(HiveParser.KW_COMPUTE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_CONCATENATE() { return GetToken(HiveParser.KW_CONCATENATE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_CONTINUE() { return GetToken(HiveParser.KW_CONTINUE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_DATA() { return GetToken(HiveParser.KW_DATA, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_DAY() { return GetToken(HiveParser.KW_DAY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_DATABASES() { return GetToken(HiveParser.KW_DATABASES, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_DATETIME() { return GetToken(HiveParser.KW_DATETIME, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_DBPROPERTIES() { return GetToken(HiveParser.KW_DBPROPERTIES, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_DEFERRED() { return GetToken(HiveParser.KW_DEFERRED, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_DEFINED() { return GetToken(HiveParser.KW_DEFINED, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_DELIMITED() { return GetToken(HiveParser.KW_DELIMITED, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_DEPENDENCY() { return GetToken(HiveParser.KW_DEPENDENCY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_DESC() { return GetToken(HiveParser.KW_DESC, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_DIRECTORIES() { return GetToken(HiveParser.KW_DIRECTORIES, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_DIRECTORY() { return GetToken(HiveParser.KW_DIRECTORY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_DISABLE() { return GetToken(HiveParser.KW_DISABLE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_DISTRIBUTE() { return GetToken(HiveParser.KW_DISTRIBUTE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_DOW() { return GetToken(HiveParser.KW_DOW, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ELEM_TYPE() { return GetToken(HiveParser.KW_ELEM_TYPE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ENABLE() { return GetToken(HiveParser.KW_ENABLE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ENFORCED() { return GetToken(HiveParser.KW_ENFORCED, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ESCAPED() { return GetToken(HiveParser.KW_ESCAPED, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_EXCLUSIVE() { return GetToken(HiveParser.KW_EXCLUSIVE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_EXPLAIN() { return GetToken(HiveParser.KW_EXPLAIN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_EXPORT() { return GetToken(HiveParser.KW_EXPORT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_FIELDS() { return GetToken(HiveParser.KW_FIELDS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_FILE() { return GetToken(HiveParser.KW_FILE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_FILEFORMAT() { return GetToken(HiveParser.KW_FILEFORMAT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_FIRST() { return GetToken(HiveParser.KW_FIRST, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_FORMAT() { return GetToken(HiveParser.KW_FORMAT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_FORMATTED() { return GetToken(HiveParser.KW_FORMATTED, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_FUNCTIONS() { return GetToken(HiveParser.KW_FUNCTIONS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_HOUR() { return GetToken(HiveParser.KW_HOUR, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_IDXPROPERTIES() { return GetToken(HiveParser.KW_IDXPROPERTIES, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_INDEX() { return GetToken(HiveParser.KW_INDEX, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_INDEXES() { return GetToken(HiveParser.KW_INDEXES, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_INPATH() { return GetToken(HiveParser.KW_INPATH, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_INPUTDRIVER() { return GetToken(HiveParser.KW_INPUTDRIVER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_INPUTFORMAT() { return GetToken(HiveParser.KW_INPUTFORMAT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ITEMS() { return GetToken(HiveParser.KW_ITEMS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_JAR() { return GetToken(HiveParser.KW_JAR, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_KILL() { return GetToken(HiveParser.KW_KILL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_KEYS() { return GetToken(HiveParser.KW_KEYS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_KEY_TYPE() { return GetToken(HiveParser.KW_KEY_TYPE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_LAST() { return GetToken(HiveParser.KW_LAST, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_LIMIT() { return GetToken(HiveParser.KW_LIMIT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_OFFSET() { return GetToken(HiveParser.KW_OFFSET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_LINES() { return GetToken(HiveParser.KW_LINES, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_LOAD() { return GetToken(HiveParser.KW_LOAD, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_LOCATION() { return GetToken(HiveParser.KW_LOCATION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_LOCK() { return GetToken(HiveParser.KW_LOCK, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_LOCKS() { return GetToken(HiveParser.KW_LOCKS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_LOGICAL() { return GetToken(HiveParser.KW_LOGICAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_LONG() { return GetToken(HiveParser.KW_LONG, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_MAPJOIN() { return GetToken(HiveParser.KW_MAPJOIN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_MATERIALIZED() { return GetToken(HiveParser.KW_MATERIALIZED, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_METADATA() { return GetToken(HiveParser.KW_METADATA, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_MINUTE() { return GetToken(HiveParser.KW_MINUTE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_MONTH() { return GetToken(HiveParser.KW_MONTH, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_MSCK() { return GetToken(HiveParser.KW_MSCK, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_NOSCAN() { return GetToken(HiveParser.KW_NOSCAN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_NULLS() { return GetToken(HiveParser.KW_NULLS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_OPTION() { return GetToken(HiveParser.KW_OPTION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_OUTPUTDRIVER() { return GetToken(HiveParser.KW_OUTPUTDRIVER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_OUTPUTFORMAT() { return GetToken(HiveParser.KW_OUTPUTFORMAT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_OVERWRITE() { return GetToken(HiveParser.KW_OVERWRITE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_OWNER() { return GetToken(HiveParser.KW_OWNER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_PARTITIONED() { return GetToken(HiveParser.KW_PARTITIONED, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_PARTITIONS() { return GetToken(HiveParser.KW_PARTITIONS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_PLUS() { return GetToken(HiveParser.KW_PLUS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_PRINCIPALS() { return GetToken(HiveParser.KW_PRINCIPALS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_PURGE() { return GetToken(HiveParser.KW_PURGE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_QUERY() { return GetToken(HiveParser.KW_QUERY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_QUARTER() { return GetToken(HiveParser.KW_QUARTER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_READ() { return GetToken(HiveParser.KW_READ, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_REBUILD() { return GetToken(HiveParser.KW_REBUILD, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_RECORDREADER() { return GetToken(HiveParser.KW_RECORDREADER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_RECORDWRITER() { return GetToken(HiveParser.KW_RECORDWRITER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_RELOAD() { return GetToken(HiveParser.KW_RELOAD, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_RENAME() { return GetToken(HiveParser.KW_RENAME, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_REPAIR() { return GetToken(HiveParser.KW_REPAIR, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_REPLACE() { return GetToken(HiveParser.KW_REPLACE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_REPLICATION() { return GetToken(HiveParser.KW_REPLICATION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_RESTRICT() { return GetToken(HiveParser.KW_RESTRICT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_REWRITE() { return GetToken(HiveParser.KW_REWRITE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ROLE() { return GetToken(HiveParser.KW_ROLE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ROLES() { return GetToken(HiveParser.KW_ROLES, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_SCHEMA() { return GetToken(HiveParser.KW_SCHEMA, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_SCHEMAS() { return GetToken(HiveParser.KW_SCHEMAS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_SECOND() { return GetToken(HiveParser.KW_SECOND, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_SEMI() { return GetToken(HiveParser.KW_SEMI, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_SERDE() { return GetToken(HiveParser.KW_SERDE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_SERDEPROPERTIES() { return GetToken(HiveParser.KW_SERDEPROPERTIES, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_SERVER() { return GetToken(HiveParser.KW_SERVER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_SETS() { return GetToken(HiveParser.KW_SETS, 0); }
	}
}
}
