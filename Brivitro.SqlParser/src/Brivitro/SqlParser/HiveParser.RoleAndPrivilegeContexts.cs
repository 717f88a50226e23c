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

	public partial class GrantRoleContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitGrantRole(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitGrantRole(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class RevokeRoleContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_REVOKE() { return GetToken(HiveParser.KW_REVOKE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext[] identifier() {
			return GetRuleContexts<IdentifierContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier(int i) {
			return GetRuleContext<IdentifierContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_FROM() { return GetToken(HiveParser.KW_FROM, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public PrincipalSpecificationContext principalSpecification() {
			return GetRuleContext<PrincipalSpecificationContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public AdminOptionForContext adminOptionFor() {
			return GetRuleContext<AdminOptionForContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ROLE() { return GetToken(HiveParser.KW_ROLE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(HiveParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(HiveParser.COMMA, i);
		}
		public RevokeRoleContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState) {}
		public override int RuleIndex { get { return RULE_revokeRole; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterRevokeRole(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitRevokeRole(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitRevokeRole(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class ShowRoleGrantsContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_SHOW() { return GetToken(HiveParser.KW_SHOW, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ROLE() { return GetToken(HiveParser.KW_ROLE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_GRANT() { return GetToken(HiveParser.KW_GRANT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public PrincipalNameContext principalName() {
			return GetRuleContext<PrincipalNameContext>(0);
		}
		public ShowRoleGrantsContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState) {}
		public override int RuleIndex { get { return RULE_showRoleGrants; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterShowRoleGrants(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitShowRoleGrants(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitShowRoleGrants(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class ShowRolesContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_SHOW() { return GetToken(HiveParser.KW_SHOW, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ROLES() { return GetToken(HiveParser.KW_ROLES, 0); }
		public ShowRolesContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState) {}
		public override int RuleIndex { get { return RULE_showRoles; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterShowRoles(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitShowRoles(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitShowRoles(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class ShowCurrentRoleContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_SHOW() { return GetToken(HiveParser.KW_SHOW, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_CURRENT() { return GetToken(HiveParser.KW_CURRENT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ROLES() { return GetToken(HiveParser.KW_ROLES, 0); }
		public ShowCurrentRoleContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState) {}
		public override int RuleIndex { get { return RULE_showCurrentRole; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterShowCurrentRole(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitShowCurrentRole(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitShowCurrentRole(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class SetRoleContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_SET() { return GetToken(HiveParser.KW_SET, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ROLE() { return GetToken(HiveParser.KW_ROLE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ALL() { return GetToken(HiveParser.KW_ALL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_NONE() { return GetToken(HiveParser.KW_NONE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		public SetRoleContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState) {}
		public override int RuleIndex { get { return RULE_setRole; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterSetRole(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitSetRole(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitSetRole(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class ShowGrantsContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_SHOW() { return GetToken(HiveParser.KW_SHOW, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_GRANT() { return GetToken(HiveParser.KW_GRANT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public PrincipalNameContext principalName() {
			return GetRuleContext<PrincipalNameContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ON() { return GetToken(HiveParser.KW_ON, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public PrivilegeIncludeColObjectContext privilegeIncludeColObject() {
			return GetRuleContext<PrivilegeIncludeColObjectContext>(0);
		}
		public ShowGrantsContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState) {}
		public override int RuleIndex { get { return RULE_showGrants; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterShowGrants(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitShowGrants(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitShowGrants(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class ShowRolePrincipalsContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_SHOW() { return GetToken(HiveParser.KW_SHOW, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_PRINCIPALS() { return GetToken(HiveParser.KW_PRINCIPALS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		public ShowRolePrincipalsContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState) {}
		public override int RuleIndex { get { return RULE_showRolePrincipals; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterShowRolePrincipals(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitShowRolePrincipals(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitShowRolePrincipals(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class PrivilegeIncludeColObjectContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ALL() { return GetToken(HiveParser.KW_ALL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public PrivObjectColsContext privObjectCols() {
			return GetRuleContext<PrivObjectColsContext>(0);
		}
		public PrivilegeIncludeColObjectContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState) {}
		public override int RuleIndex { get { return RULE_privilegeIncludeColObject; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterPrivilegeIncludeColObject(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitPrivilegeIncludeColObject(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitPrivilegeIncludeColObject(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class PrivilegeObjectContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ON() { return GetToken(HiveParser.KW_ON, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public PrivObjectContext privObject() {
			return GetRuleContext<PrivObjectContext>(0);
		}
		public PrivilegeObjectContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState) {}
		public override int RuleIndex { get { return RULE_privilegeObject; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterPrivilegeObject(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitPrivilegeObject(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitPrivilegeObject(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class PrivObjectContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_DATABASE() { return GetToken(HiveParser.KW_DATABASE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_SCHEMA() { return GetToken(HiveParser.KW_SCHEMA, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public TableNameContext tableName() {
			return GetRuleContext<TableNameContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_TABLE() { return GetToken(HiveParser.KW_TABLE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public PartitionSpecContext partitionSpec() {
			return GetRuleContext<PartitionSpecContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_URI() { return GetToken(HiveParser.KW_URI, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode StringLiteral() { return GetToken(HiveParser.StringLiteral, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_SERVER() { return GetToken(HiveParser.KW_SERVER, 0); }
		public PrivObjectContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState) {}
		public override int RuleIndex { get { return RULE_privObject; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterPrivObject(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitPrivObject(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitPrivObject(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class PrivObjectColsContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public IdentifierContext identifier() {
			return GetRuleContext<IdentifierContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_DATABASE() { return GetToken(HiveParser.KW_DATABASE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_SCHEMA() { return GetToken(HiveParser.KW_SCHEMA, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public TableNameContext tableName() {
			return GetRuleContext<TableNameContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_TABLE() { return GetToken(HiveParser.KW_TABLE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LPAREN() { return GetToken(HiveParser.LPAREN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnNameListContext columnNameList() {
			return GetRuleContext<ColumnNameListContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RPAREN() { return GetToken(HiveParser.RPAREN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public PartitionSpecContext partitionSpec() {
			return GetRuleContext<PartitionSpecContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_URI() { return GetToken(HiveParser.KW_URI, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode StringLiteral() { return GetToken(HiveParser.StringLiteral, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_SERVER() { return GetToken(HiveParser.KW_SERVER, 0); }
		public PrivObjectColsContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState) {}
		public override int RuleIndex { get { return RULE_privObjectCols; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterPrivObjectCols(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitPrivObjectCols(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitPrivObjectCols(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class PrivilegeListContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public PrivlegeDefContext[] privlegeDef() {
			return GetRuleContexts<PrivlegeDefContext>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public PrivlegeDefContext privlegeDef(int i) {
			return GetRuleContext<PrivlegeDefContext>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(HiveParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(HiveParser.COMMA, i);
		}
		public PrivilegeListContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState) {}
		public override int RuleIndex { get { return RULE_privilegeList; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterPrivilegeList(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitPrivilegeList(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitPrivilegeList(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class PrivlegeDefContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public PrivilegeTypeContext privilegeType() {
			return GetRuleContext<PrivilegeTypeContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LPAREN() { return GetToken(HiveParser.LPAREN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ColumnNameListContext columnNameList() {
			return GetRuleContext<ColumnNameListContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RPAREN() { return GetToken(HiveParser.RPAREN, 0); }
		public PrivlegeDefContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState) {}
		public override int RuleIndex { get { return RULE_privlegeDef; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.EnterPrivlegeDef(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			IHiveParserListener typedListener = listener as IHiveParserListener;
			if (typedListener != null) typedListener.ExitPrivlegeDef(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IHiveParserVisitor<TResult> typedVisitor = visitor as IHiveParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitPrivlegeDef(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class PrivilegeTypeContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ALL() { return GetToken(HiveParser.KW_ALL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_ALTER() { return GetToken(HiveParser.KW_ALTER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_UPDATE() { return GetToken(HiveParser.KW_UPDATE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_CREATE() { return GetToken(HiveParser.KW_CREATE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_DROP() { return GetToken(HiveParser.KW_DROP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_LOCK() { return GetToken(HiveParser.KW_LOCK, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_SELECT() { return GetToken(HiveParser.KW_SELECT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_SHOW_DATABASE() { return GetToken(HiveParser.KW_SHOW_DATABASE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KW_INSERT() { return GetToken(HiveParser.KW_INSERT, 0); }
	}
}
} // namespace Brivitro.SqlParser
