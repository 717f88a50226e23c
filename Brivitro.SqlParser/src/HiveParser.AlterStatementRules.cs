/*
 * Parse methods for the alter-statement family of HiveParser. alterStatement matches a leading
 * token 67 and an object token, then hands off to a suffix rule for that object. Each suffix rule
 * in turn dispatches to single-clause rules such as rename, add column or change column position.
 * Every method builds a context node and picks its alternative either by one-token lookahead or by
 * the interpreter's adaptive prediction. It then matches tokens and subrules in a fixed order,
 * setting State so the shared error handler knows where the parse stands. Syntax errors are caught
 * per rule, recorded on the node and recovered from, so the caller still gets a node back.
 */
using System.Text.RegularExpressions;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;
public partial class HiveParser : Parser {
	[RuleVersion(0)]
	public AlterStatementContext alterStatement() {
		// The node is created under the current parent context. EnterRule makes it the parser's
		// current context, and ExitRule in the finally block restores the parent, so the context
		// stack stays balanced on both success and caught errors.
		AlterStatementContext _localctx = new AlterStatementContext(Context, State);
		EnterRule(_localctx, 72, RULE_alterStatement);
		int _la;
		try {
			// State holds the ATN state the parser is at, and the error handler reads it when
			// reporting or recovering. Each number is set just before the element at that position
			// is parsed. Sync lets the error strategy deal with an unexpected token before the
			// decision below is made.
			State = 1144;
			ErrorHandler.Sync(this);
			// All five alternatives begin with token 67, and alternatives 2 and 3 differ only in
			// whether 183 comes before 178. One token of lookahead therefore can't choose, so
			// decision 59 lets adaptive prediction scan further ahead and return the alternative
			// number. A failed prediction throws a RecognitionException, which the catch below
			// handles.
			switch ( Interpreter.AdaptivePredict(TokenStream,59,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 1119; Match(67);
				State = 1120; Match(37);
				State = 1121; tableName();
				State = 1122; alterTableStatementSuffix();
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 1124; Match(67);
				State = 1125; Match(178);
				State = 1126; tableName();
				State = 1128;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// Token 22 is optional between the name and the view suffix. It is matched only
				// when it is the very next token; otherwise parsing goes straight on to the
				// suffix.
				if (_la==22) {
					{
					State = 1127; Match(22);
					}
				}

				State = 1130; alterViewStatementSuffix();
				}
				break;
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 1132; Match(67);
				State = 1133; Match(183);
				State = 1134; Match(178);
				State = 1135; tableName();
				State = 1136; alterMaterializedViewStatementSuffix();
				}
				break;
			case 4:
				EnterOuterAlt(_localctx, 4);
				{
				State = 1138; Match(67);
				State = 1139;
				_la = TokenStream.LA(1);
				// Either token 181 or 184 is accepted here. A matching token is reported and
				// consumed. Any other token goes to RecoverInline, which may repair the stream by
				// deleting or inserting one token, or else throws to the catch block.
				if ( !(_la==181 || _la==184) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
				State = 1140; alterDatabaseStatementSuffix();
				}
				break;
			case 5:
				EnterOuterAlt(_localctx, 5);
				{
				State = 1141; Match(67);
				State = 1142; Match(40);
				State = 1143; alterIndexStatementSuffix();
				}
				break;
			}
		}
		catch (RecognitionException re) {
			// The exception is kept on the context so later tree walkers can see that the node is
			// incomplete. The handler then reports it and consumes tokens to resynchronize, and
			// the partial node is still returned.
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public AlterTableStatementSuffixContext alterTableStatementSuffix() {
		AlterTableStatementSuffixContext _localctx = new AlterTableStatementSuffixContext(Context, State);
		EnterRule(_localctx, 74, RULE_alterTableStatementSuffix);
		int _la;
		try {
			State = 1163;
			ErrorHandler.Sync(this);
			// Decision 61 is adaptive because several alternatives share leading tokens.
			// Alternatives 10 and 13 can both start with token 35. Add-constraint (alternative 12)
			// and the add-column clause reached through alternative 13 both accept 134 first. The
			// choice therefore depends on tokens further along.
			switch ( Interpreter.AdaptivePredict(TokenStream,61,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 1146; alterStatementSuffixRename();
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 1147; alterStatementSuffixDropPartitions();
				}
				break;
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 1148; alterStatementSuffixAddPartitions();
				}
				break;
			case 4:
				EnterOuterAlt(_localctx, 4);
				{
				State = 1149; alterStatementSuffixTouch();
				}
				break;
			case 5:
				EnterOuterAlt(_localctx, 5);
				{
				State = 1150; alterStatementSuffixArchive();
				}
				break;
			case 6:
				EnterOuterAlt(_localctx, 6);
				{
				State = 1151; alterStatementSuffixUnArchive();
				}
				break;
			case 7:
				EnterOuterAlt(_localctx, 7);
				{
				State = 1152; alterStatementSuffixProperties();
				}
				break;
			case 8:
				EnterOuterAlt(_localctx, 8);
				{
				State = 1153; alterStatementSuffixSkewedby();
				}
				break;
			case 9:
				EnterOuterAlt(_localctx, 9);
				{
				State = 1154; alterStatementSuffixExchangePartition();
				}
				break;
			case 10:
				EnterOuterAlt(_localctx, 10);
				{
				State = 1155; alterStatementPartitionKeyType();
				}
				break;
			case 11:
				EnterOuterAlt(_localctx, 11);
				{
				State = 1156; alterStatementSuffixDropConstraint();
				}
				break;
			case 12:
				EnterOuterAlt(_localctx, 12);
				{
				State = 1157; alterStatementSuffixAddConstraint();
				}
				break;
			case 13:
				EnterOuterAlt(_localctx, 13);
				{
				State = 1159;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// The partition specification is parsed only when the next token is 35.
				// Alternative 10 also starts with 35, so the prediction above, not this check,
				// decides between those two branches.
				if (_la==35) {
					{
					State = 1158; partitionSpec();
					}
				}

				State = 1161; alterTblPartitionStatementSuffix();
				}
				break;
			case 14:
				EnterOuterAlt(_localctx, 14);
				{
				State = 1162; alterStatementSuffixSetOwner();
				}
				break;
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public AlterTblPartitionStatementSuffixContext alterTblPartitionStatementSuffix() {
		AlterTblPartitionStatementSuffixContext _localctx = new AlterTblPartitionStatementSuffixContext(Context, State);
		EnterRule(_localctx, 76, RULE_alterTblPartitionStatementSuffix);
		try {
			State = 1178;
			ErrorHandler.Sync(this);
			// Decision 62 is adaptive. For example, the update-stats-column and update-stats
			// clauses both open with tokens 224 and 219 and diverge only at the third token (231
			// versus 155), so at least three tokens are examined before a branch is chosen.
			switch ( Interpreter.AdaptivePredict(TokenStream,62,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 1165; alterStatementSuffixFileFormat();
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 1166; alterStatementSuffixLocation();
				}
				break;
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 1167; alterStatementSuffixMergeFiles();
				}
				break;
			case 4:
				EnterOuterAlt(_localctx, 4);
				{
				State = 1168; alterStatementSuffixSerdeProperties();
				}
				break;
			case 5:
				EnterOuterAlt(_localctx, 5);
				{
				State = 1169; alterStatementSuffixRenamePart();
				}
				break;
			case 6:
				EnterOuterAlt(_localctx, 6);
				{
				State = 1170; alterStatementSuffixBucketNum();
				}
				break;
			case 7:
				EnterOuterAlt(_localctx, 7);
				{
				State = 1171; alterTblPartitionStatementSuffixSkewedLocation();
				}
				break;
			case 8:
				EnterOuterAlt(_localctx, 8);
				{
				State = 1172; alterStatementSuffixClusterbySortby();
				}
				break;
			case 9:
				EnterOuterAlt(_localctx, 9);
				{
				State = 1173; alterStatementSuffixCompact();
				}
				break;
			case 10:
				EnterOuterAlt(_localctx, 10);
				{
				State = 1174; alterStatementSuffixUpdateStatsCol();
				}
				break;
			case 11:
				EnterOuterAlt(_localctx, 11);
				{
				State = 1175; alterStatementSuffixUpdateStats();
				}
				break;
			case 12:
				EnterOuterAlt(_localctx, 12);
				{
				State = 1176; alterStatementSuffixRenameCol();
				}
				break;
			case 13:
				EnterOuterAlt(_localctx, 13);
				{
				State = 1177; alterStatementSuffixAddCol();
				}
				break;
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public AlterStatementPartitionKeyTypeContext alterStatementPartitionKeyType() {
		AlterStatementPartitionKeyTypeContext _localctx = new AlterStatementPartitionKeyTypeContext(Context, State);
		EnterRule(_localctx, 78, RULE_alterStatementPartitionKeyType);
		try {
			// There is only one alternative, so no prediction is made. Each Match requires exactly
			// that token type in this order, and the column definition must sit between tokens 336
			// and 337.
			EnterOuterAlt(_localctx, 1);
			{
			State = 1180; Match(35);
			State = 1181; Match(69);
			State = 1182; Match(336);
			State = 1183; columnNameType();
			State = 1184; Match(337);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public AlterViewStatementSuffixContext alterViewStatementSuffix() {
		AlterViewStatementSuffixContext _localctx = new AlterViewStatementSuffixContext(Context, State);
		EnterRule(_localctx, 80, RULE_alterViewStatementSuffix);
		try {
			State = 1191;
			ErrorHandler.Sync(this);
			// The first token alone decides the branch here, so a switch on LA(1) replaces
			// adaptive prediction. Five different tokens can start the select form and two can
			// start the properties form.
			switch (TokenStream.LA(1)) {
			case 155:
			case 156:
				EnterOuterAlt(_localctx, 1);
				{
				State = 1186; alterViewSuffixProperties();
				}
				break;
			case 74:
				EnterOuterAlt(_localctx, 2);
				{
				State = 1187; alterStatementSuffixRename();
				}
				break;
			case 134:
				EnterOuterAlt(_localctx, 3);
				{
				State = 1188; alterStatementSuffixAddPartitions();
				}
				break;
			case 73:
				EnterOuterAlt(_localctx, 4);
				{
				State = 1189; alterStatementSuffixDropPartitions();
				}
				break;
			case 23:
			case 98:
			case 100:
			case 149:
			case 336:
				EnterOuterAlt(_localctx, 5);
				{
				State = 1190; selectStatementWithCTE();
				}
				break;
			// A first token with no case label lands here. The exception is caught by this
			// method's own handler, so it is reported and recovered from rather than propagated to
			// the caller.
			default:
				throw new NoViableAltException(this);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public AlterMaterializedViewStatementSuffixContext alterMaterializedViewStatementSuffix() {
		AlterMaterializedViewStatementSuffixContext _localctx = new AlterMaterializedViewStatementSuffixContext(Context, State);
		EnterRule(_localctx, 82, RULE_alterMaterializedViewStatementSuffix);
		try {
			State = 1195;
			ErrorHandler.Sync(this);
			// The first token decides the branch: 125 or 126 selects the rewrite form and 42 the
			// rebuild form. Anything else is a no-viable-alternative error.
			switch (TokenStream.LA(1)) {
			case 125:
			case 126:
				EnterOuterAlt(_localctx, 1);
				{
				State = 1193; alterMaterializedViewSuffixRewrite();
				}
				break;
			case 42:
				EnterOuterAlt(_localctx, 2);
				{
				State = 1194; alterMaterializedViewSuffixRebuild();
				}
				break;
			default:
				throw new NoViableAltException(this);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public AlterDatabaseStatementSuffixContext alterDatabaseStatementSuffix() {
		AlterDatabaseStatementSuffixContext _localctx = new AlterDatabaseStatementSuffixContext(Context, State);
		EnterRule(_localctx, 84, RULE_alterDatabaseStatementSuffix);
		try {
			State = 1200;
			ErrorHandler.Sync(this);
			// All three database suffix rules begin with identifier() and token 155, and only
			// differ at the third token (152, 254 or 127). One token can't pick the branch, so
			// decision 65 predicts using longer lookahead.
			switch ( Interpreter.AdaptivePredict(TokenStream,65,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 1197; alterDatabaseSuffixProperties();
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 1198; alterDatabaseSuffixSetOwner();
				}
				break;
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 1199; alterDatabaseSuffixSetLocation();
				}
				break;
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public AlterDatabaseSuffixPropertiesContext alterDatabaseSuffixProperties() {
		AlterDatabaseSuffixPropertiesContext _localctx = new AlterDatabaseSuffixPropertiesContext(Context, State);
		EnterRule(_localctx, 86, RULE_alterDatabaseSuffixProperties);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			// Shares its first two elements with the set-owner and set-location rules. The third
			// token, 152, is what prediction in alterDatabaseStatementSuffix uses to route here.
			State = 1202; identifier();
			State = 1203; Match(155);
			State = 1204; Match(152);
			State = 1205; dbProperties();
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public AlterDatabaseSuffixSetOwnerContext alterDatabaseSuffixSetOwner() {
		AlterDatabaseSuffixSetOwnerContext _localctx = new AlterDatabaseSuffixSetOwnerContext(Context, State);
		EnterRule(_localctx, 88, RULE_alterDatabaseSuffixSetOwner);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1207; identifier();
			State = 1208; Match(155);
			// Token 254 tells this form apart from the other two database suffixes before the
			// principal name is parsed.
			State = 1209; Match(254);
			State = 1210; principalName();
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public AlterDatabaseSuffixSetLocationContext alterDatabaseSuffixSetLocation() {
		AlterDatabaseSuffixSetLocationContext _localctx = new AlterDatabaseSuffixSetLocationContext(Context, State);
		EnterRule(_localctx, 90, RULE_alterDatabaseSuffixSetLocation);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1212; identifier();
			State = 1213; Match(155);
			// Token 127 selects this form. The location itself is a single token of type 362
			// rather than a subrule.
			State = 1214; Match(127);
			State = 1215; Match(362);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public AlterStatementSuffixRenameContext alterStatementSuffixRename() {
		AlterStatementSuffixRenameContext _localctx = new AlterStatementSuffixRenameContext(Context, State);
		EnterRule(_localctx, 92, RULE_alterStatementSuffixRename);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			// Token 74 is also the case label alterViewStatementSuffix switches on to reach this
			// rule, so a change to this first token must be mirrored in that switch.
			State = 1217; Match(74);
			State = 1218; Match(75);
			State = 1219; tableName();
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public AlterStatementSuffixAddColContext alterStatementSuffixAddCol() {
		AlterStatementSuffixAddColContext _localctx = new AlterStatementSuffixAddColContext(Context, State);
		EnterRule(_localctx, 94, RULE_alterStatementSuffixAddCol);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1221;
			_la = TokenStream.LA(1);
			// Token 134 or 135 is accepted first. 134 is also the first token of
			// alterStatementSuffixAddConstraint, which is one reason the table-suffix decision
			// needs adaptive prediction.
			if ( !(_la==134 || _la==135) ) {
			ErrorHandler.RecoverInline(this);
			}
			else {
				ErrorHandler.ReportMatch(this);
			    Consume();
			}
			State = 1222; Match(39);
			State = 1223; Match(336);
			State = 1224; columnNameTypeList();
			State = 1225; Match(337);
			State = 1227;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// The restrict-or-cascade clause is optional and is entered only when the next token
			// is 225 or 226. alterStatementSuffixRenameCol ends with the same test.
			if (_la==225 || _la==226) {
				{
				State = 1226; restrictOrCascade();
				}
			}

			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public AlterStatementSuffixAddConstraintContext alterStatementSuffixAddConstraint() {
		AlterStatementSuffixAddConstraintContext _localctx = new AlterStatementSuffixAddConstraintContext(Context, State);
		EnterRule(_localctx, 96, RULE_alterStatementSuffixAddConstraint);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1229; Match(134);
			State = 1232;
			ErrorHandler.Sync(this);
			// After token 134, decision 67 chooses between the foreign-key form and the general
			// constraint form. There is no default branch, because a failed prediction throws
			// before the switch is reached.
			switch ( Interpreter.AdaptivePredict(TokenStream,67,Context) ) {
			case 1:
				{
				State = 1230; alterForeignKeyWithName();
				}
				break;
			case 2:
				{
				State = 1231; alterConstraintWithName();
				}
				break;
			}
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public AlterStatementSuffixDropConstraintContext alterStatementSuffixDropConstraint() {
		AlterStatementSuffixDropConstraintContext _localctx = new AlterStatementSuffixDropConstraintContext(Context, State);
		EnterRule(_localctx, 98, RULE_alterStatementSuffixDropConstraint);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			// Tokens 73 then 290 mark this form. Token 73 alone also begins drop-partitions, as
			// alterViewStatementSuffix shows, so table-suffix prediction must look at the second
			// token to tell them apart.
			State = 1234; Match(73);
			State = 1235; Match(290);
			State = 1236; identifier();
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public AlterStatementSuffixRenameColContext alterStatementSuffixRenameCol() {
		AlterStatementSuffixRenameColContext _localctx = new AlterStatementSuffixRenameColContext(Context, State);
		EnterRule(_localctx, 100, RULE_alterStatementSuffixRenameCol);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1238; Match(68);
			State = 1240;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// Token 69 after 68 is optional and is matched only when it is the next token.
			if (_la==69) {
				{
				State = 1239; Match(69);
				}
			}

			// Two identifiers are parsed back to back, followed by the column type, with no token
			// required between the two names.
			State = 1242; identifier();
			State = 1243; identifier();
			State = 1244; colType();
			// The optional clauses that follow come in a fixed order: constraint, then a 76 and
			// 362 pair, then position, then restrict-or-cascade. Each is skipped when the next
			// token can't start it. A clause written out of this order therefore ends the rule and
			// stays in the stream for the caller.
			State = 1246;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// This is a set-membership test for token types 287, 289 and 290. (_la - 287) & ~0x3f
			// is zero only for 287..350, and mask 13 (binary 1101) keeps offsets 0, 2 and 3. For
			// _la = 289, 1L<<2 = 4 and 4 & 13 is nonzero, so the clause is parsed. For 288, 2 & 13
			// = 0, so it is skipped. Values below 287 give a negative offset, fail the first check
			// and are skipped.
			if ((((_la - 287) & ~0x3f) == 0 && ((1L << (_la - 287)) & 13L) != 0)) {
				{
				State = 1245; alterColumnConstraint();
				}
			}

			State = 1250;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// Once token 76 is seen, token 362 must follow. If it doesn't, Match goes through the
			// error strategy's inline recovery.
			if (_la==76) {
				{
				State = 1248; Match(76);
				State = 1249; Match(362);
				}
			}

			State = 1253;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// Tokens 70 and 71 are exactly the two case labels in alterStatementChangeColPosition,
			// so this guard and that switch must stay in step.
			if (_la==70 || _la==71) {
				{
				State = 1252; alterStatementChangeColPosition();
				}
			}

			State = 1256;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==225 || _la==226) {
				{
				State = 1255; restrictOrCascade();
				}
			}

			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public AlterStatementSuffixUpdateStatsColContext alterStatementSuffixUpdateStatsCol() {
		AlterStatementSuffixUpdateStatsColContext _localctx = new AlterStatementSuffixUpdateStatsColContext(Context, State);
		EnterRule(_localctx, 102, RULE_alterStatementSuffixUpdateStatsCol);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1258; Match(224);
			State = 1259; Match(219);
			// Shares tokens 224 and 219 with alterStatementSuffixUpdateStats. The third token,
			// 231, is what separates the two rules.
			State = 1260; Match(231);
			State = 1262;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==69) {
				{
				State = 1261; Match(69);
				}
			}

			// The identifier is followed by token 155 and the property list. An optional 76 and
			// 362 pair comes last, tested the same way as in alterStatementSuffixRenameCol.
			State = 1264; identifier();
			State = 1265; Match(155);
			State = 1266; tableProperties();
			State = 1269;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==76) {
				{
				State = 1267; Match(76);
				State = 1268; Match(362);
				}
			}

			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public AlterStatementSuffixUpdateStatsContext alterStatementSuffixUpdateStats() {
		AlterStatementSuffixUpdateStatsContext _localctx = new AlterStatementSuffixUpdateStatsContext(Context, State);
		EnterRule(_localctx, 104, RULE_alterStatementSuffixUpdateStats);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			// Same opening pair as the column-statistics form, but token 155 comes third and no
			// column identifier is parsed.
			State = 1271; Match(224);
			State = 1272; Match(219);
			State = 1273; Match(155);
			State = 1274; tableProperties();
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public AlterStatementChangeColPositionContext alterStatementChangeColPosition() {
		AlterStatementChangeColPositionContext _localctx = new AlterStatementChangeColPositionContext(Context, State);
		EnterRule(_localctx, 106, RULE_alterStatementChangeColPosition);
		try {
			State = 1279;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case 70:
				EnterOuterAlt(_localctx, 1);
				{
				// The matched token is stored in the context's first field only in this
				// alternative. Code reading the tree can tell the two forms apart by whether that
				// field was set.
				State = 1276; _localctx.first = Match(70);
				}
				break;
			case 71:
				EnterOuterAlt(_localctx, 2);
				{
				// The other form requires token 71 followed by an identifier. Any first token
				// other than 70 or 71 reaches the default branch and is reported as having no
				// viable alternative.
				State = 1277; Match(71);
				State = 1278; identifier();
				}
				break;
			default:
				throw new NoViableAltException(this);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}
}
