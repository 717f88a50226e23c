using System;
using System.Diagnostics;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.9.1")]
[System.CLSCompliant(false)]
public partial class HiveParser : Parser {
	public partial class AlterTblPartitionStatementSuffixContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterTblPartitionStatementSuffix(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterTblPartitionStatementSuffix(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterTblPartitionStatementSuffix(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class AlterStatementPartitionKeyTypeContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_PARTITION() { return GetToken(35, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_COLUMN() { return GetToken(69, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode LPAREN() { return GetToken(336, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnNameTypeContext columnNameType() {
			return GetRuleContext<ColumnNameTypeContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode RPAREN() { return GetToken(337, 0); }
		public AlterStatementPartitionKeyTypeContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 39; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterStatementPartitionKeyType(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterStatementPartitionKeyType(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterStatementPartitionKeyType(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class AlterViewStatementSuffixContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public AlterViewSuffixPropertiesContext alterViewSuffixProperties() {
			return GetRuleContext<AlterViewSuffixPropertiesContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public AlterStatementSuffixRenameContext alterStatementSuffixRename() {
			return GetRuleContext<AlterStatementSuffixRenameContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public AlterStatementSuffixAddPartitionsContext alterStatementSuffixAddPartitions() {
			return GetRuleContext<AlterStatementSuffixAddPartitionsContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public AlterStatementSuffixDropPartitionsContext alterStatementSuffixDropPartitions() {
			return GetRuleContext<AlterStatementSuffixDropPartitionsContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public SelectStatementWithCTEContext selectStatementWithCTE() {
			return GetRuleContext<SelectStatementWithCTEContext>(0);
		}
		public AlterViewStatementSuffixContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 40; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterViewStatementSuffix(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterViewStatementSuffix(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterViewStatementSuffix(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class AlterMaterializedViewStatementSuffixContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public AlterMaterializedViewSuffixRewriteContext alterMaterializedViewSuffixRewrite() {
			return GetRuleContext<AlterMaterializedViewSuffixRewriteContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public AlterMaterializedViewSuffixRebuildContext alterMaterializedViewSuffixRebuild() {
			return GetRuleContext<AlterMaterializedViewSuffixRebuildContext>(0);
		}
		public AlterMaterializedViewStatementSuffixContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 41; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterMaterializedViewStatementSuffix(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterMaterializedViewStatementSuffix(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterMaterializedViewStatementSuffix(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class AlterDatabaseStatementSuffixContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public AlterDatabaseSuffixPropertiesContext alterDatabaseSuffixProperties() {
			return GetRuleContext<AlterDatabaseSuffixPropertiesContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public AlterDatabaseSuffixSetOwnerContext alterDatabaseSuffixSetOwner() {
			return GetRuleContext<AlterDatabaseSuffixSetOwnerContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public AlterDatabaseSuffixSetLocationContext alterDatabaseSuffixSetLocation() {
			return GetRuleContext<AlterDatabaseSuffixSetLocationContext>(0);
		}
		public AlterDatabaseStatementSuffixContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 42; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterDatabaseStatementSuffix(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterDatabaseStatementSuffix(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterDatabaseStatementSuffix(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class AlterDatabaseSuffixPropertiesContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_SET() { return GetToken(155, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_DBPROPERTIES() { return GetToken(152, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public DbPropertiesContext dbProperties() {
			return GetRuleContext<DbPropertiesContext>(0);
		}
		public AlterDatabaseSuffixPropertiesContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 43; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterDatabaseSuffixProperties(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterDatabaseSuffixProperties(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterDatabaseSuffixProperties(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class AlterDatabaseSuffixSetOwnerContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_SET() { return GetToken(155, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_OWNER() { return GetToken(254, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public PrincipalNameContext principalName() {
			return GetRuleContext<PrincipalNameContext>(0);
		}
		public AlterDatabaseSuffixSetOwnerContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 44; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterDatabaseSuffixSetOwner(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterDatabaseSuffixSetOwner(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterDatabaseSuffixSetOwner(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class AlterDatabaseSuffixSetLocationContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_SET() { return GetToken(155, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_LOCATION() { return GetToken(127, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode StringLiteral() { return GetToken(362, 0); }
		public AlterDatabaseSuffixSetLocationContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 45; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterDatabaseSuffixSetLocation(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterDatabaseSuffixSetLocation(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterDatabaseSuffixSetLocation(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class AlterStatementSuffixRenameContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_RENAME() { return GetToken(74, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_TO() { return GetToken(75, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public TableNameContext tableName() {
			return GetRuleContext<TableNameContext>(0);
		}
		public AlterStatementSuffixRenameContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 46; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterStatementSuffixRename(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterStatementSuffixRename(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterStatementSuffixRename(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class AlterStatementSuffixAddColContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_COLUMNS() { return GetToken(39, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode LPAREN() { return GetToken(336, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnNameTypeListContext columnNameTypeList() {
			return GetRuleContext<ColumnNameTypeListContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode RPAREN() { return GetToken(337, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_ADD() { return GetToken(134, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_REPLACE() { return GetToken(135, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public RestrictOrCascadeContext restrictOrCascade() {
			return GetRuleContext<RestrictOrCascadeContext>(0);
		}
		public AlterStatementSuffixAddColContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 47; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterStatementSuffixAddCol(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterStatementSuffixAddCol(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterStatementSuffixAddCol(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class AlterStatementSuffixAddConstraintContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_ADD() { return GetToken(134, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public AlterForeignKeyWithNameContext alterForeignKeyWithName() {
			return GetRuleContext<AlterForeignKeyWithNameContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public AlterConstraintWithNameContext alterConstraintWithName() {
			return GetRuleContext<AlterConstraintWithNameContext>(0);
		}
		public AlterStatementSuffixAddConstraintContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 48; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterStatementSuffixAddConstraint(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterStatementSuffixAddConstraint(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterStatementSuffixAddConstraint(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class AlterStatementSuffixDropConstraintContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_DROP() { return GetToken(73, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_CONSTRAINT() { return GetToken(290, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		public AlterStatementSuffixDropConstraintContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 49; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterStatementSuffixDropConstraint(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterStatementSuffixDropConstraint(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterStatementSuffixDropConstraint(this);
			else return visitor.VisitChildren(this);
		}
	}

	public class AlterStatementSuffixRenameColContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_CHANGE() { return GetToken(68, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext[] identifier() {
			return GetRuleContexts<IdentifierContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier(int i) {
			return GetRuleContext<IdentifierContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ColTypeContext colType() {
			return GetRuleContext<ColTypeContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_COLUMN() { return GetToken(69, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public AlterColumnConstraintContext alterColumnConstraint() {
			return GetRuleContext<AlterColumnConstraintContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_COMMENT() { return GetToken(76, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode StringLiteral() { return GetToken(362, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public AlterStatementChangeColPositionContext alterStatementChangeColPosition() {
			return GetRuleContext<AlterStatementChangeColPositionContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public RestrictOrCascadeContext restrictOrCascade() {
			return GetRuleContext<RestrictOrCascadeContext>(0);
		}
		public AlterStatementSuffixRenameColContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 50; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterStatementSuffixRenameCol(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterStatementSuffixRenameCol(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(Antlr4.Runtime.Tree.IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAlterStatementSuffixRenameCol(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class AlterStatementSuffixUpdateStatsColContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_UPDATE() { return GetToken(224, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_STATISTICS() { return GetToken(219, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_FOR() { return GetToken(231, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_SET() { return GetToken(155, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public TablePropertiesContext tableProperties() {
			return GetRuleContext<TablePropertiesContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_COLUMN() { return GetToken(69, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KW_COMMENT() { return GetToken(76, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode StringLiteral() { return GetToken(362, 0); }
		public AlterStatementSuffixUpdateStatsColContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 51; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterAlterStatementSuffixUpdateStatsCol(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitAlterStatementSuffixUpdateStatsCol(this);
		}
	}
}
