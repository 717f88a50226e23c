/*
 * Recursive-descent rule methods of an ANTLR parser. Each method matches one grammar rule's tokens
 * from the shared TokenStream and returns a context node for the parse tree. Every method follows
 * the same steps: create its context from the current Context and State, make it current with
 * EnterRule, then match tokens or call other rule methods, whose contexts nest as children.
 * Optional parts are chosen by one-token lookahead (LA(1)) or by the ATN simulator's
 * AdaptivePredict. Errors are caught, stored on the context, reported and recovered from. ExitRule
 * in a finally block then restores the caller's context, so the shared Context, State and stream
 * position stay consistent across nested calls.
 */
namespace Brivitro.SqlParser
{
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;
using ParserATNSimulator = global::Antlr4.Runtime.Atn.ParserATNSimulator;

public partial class HiveParser : Parser {
	/// <summary>
	/// Matches exactly one token, T__221, so the returned context holds a single terminal. The
	/// try/catch/finally layout used here repeats in every method below.
	/// </summary>
	[RuleVersion(0)]
	public AlterStatementSuffixMergeFilesContext alterStatementSuffixMergeFiles() {
		// The constructor receives the caller's Context as parent and the current State as the
		// invoking state. That is why each caller sets State just before it calls a sub-rule.
		AlterStatementSuffixMergeFilesContext _localctx = new AlterStatementSuffixMergeFilesContext(Context, State);
		// EnterRule makes the new context current and records the rule index, so any tokens
		// matched below are attached to this node.
		EnterRule(_localctx, 156, RULE_alterStatementSuffixMergeFiles);
		try {
			// The rule has a single alternative, so alternative 1 is entered unconditionally.
			EnterOuterAlt(_localctx, 1);
			{
			// State is set before each element so that error messages, recovery and prediction
			// know where in the rule the parser stands.
			State = 1451;
			Match(T__221);
			}
		}
		catch (RecognitionException re) {
			// The exception is kept on the context so callers and tree walkers can see that this
			// node is incomplete.
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			// Recover discards tokens until one that can follow this rule, so the caller can
			// continue parsing after the error instead of failing outright.
			ErrorHandler.Recover(this, re);
		}
		finally {
			// ExitRule runs in finally so the current context returns to the parent even after an
			// error; without it, later rules would nest under this one.
			ExitRule();
		}
		// The context is returned even when an error occurred, possibly with missing children.
		return _localctx;
	}

	/// <summary>
	/// Matches three tokens in fixed order. The middle token type is written as the bare number 367
	/// rather than a named constant, but Match treats it the same way.
	/// </summary>
	[RuleVersion(0)]
	public AlterStatementSuffixBucketNumContext alterStatementSuffixBucketNum() {
		AlterStatementSuffixBucketNumContext _localctx = new AlterStatementSuffixBucketNumContext(Context, State);
		EnterRule(_localctx, 158, RULE_alterStatementSuffixBucketNum);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1453;
			Match(T__103);
			State = 1454;
			Match(367);
			State = 1455;
			Match(T__104);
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

	/// <summary>
	/// Matches a fixed prefix of tokens, identifier, tableName and columnParenthesesList, then up
	/// to eight optional clauses. Each clause is tested exactly once, in the fixed order shown.
	/// </summary>
	[RuleVersion(0)]
	public CreateIndexStatementContext createIndexStatement() {
		CreateIndexStatementContext _localctx = new CreateIndexStatementContext(Context, State);
		EnterRule(_localctx, 160, RULE_createIndexStatement);
		// _la holds the one-token lookahead and is reread before every decision, because each
		// Match or sub-rule call advances the stream.
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1457;
			Match(T__64);
			State = 1458;
			Match(T__39);
			State = 1459;
			identifier();
			State = 1460;
			Match(T__33);
			State = 1461;
			Match(T__36);
			State = 1462;
			tableName();
			State = 1463;
			columnParenthesesList();
			State = 1464;
			Match(T__21);
			State = 1465;
			Match(T__361);
			// Sync lets the error strategy resynchronize before the decision. The lookahead then
			// decides whether the T__148 T__149 T__41 clause is present; any other token skips it
			// without error.
			State = 1469;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==T__148) {
				{
				State = 1466;
				Match(T__148);
				State = 1467;
				Match(T__149);
				State = 1468;
				Match(T__41);
				}
			}

			// Clause order is enforced only by this sequence of checks. For example, if input puts
			// the T__157 clause before the T__148 clause, the T__148 check above has already been
			// passed over. The later T__148 is then left for the caller or reported as an error.
			State = 1473;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==T__157) {
				{
				State = 1471;
				Match(T__157);
				State = 1472;
				tableProperties();
				}
			}

			State = 1478;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==T__179) {
				{
				State = 1475;
				Match(T__179);
				State = 1476;
				Match(T__36);
				State = 1477;
				tableName();
				}
			}

			State = 1483;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==T__100) {
				{
				State = 1480;
				Match(T__100);
				State = 1481;
				Match(T__17);
				State = 1482;
				columnParenthesesList();
				}
			}

			// The format group is entered on either T__105 or T__118. With T__105, tableRowFormat
			// is parsed first. With T__118, parsing goes straight to tableFileFormat. In both
			// cases tableFileFormat is required once the group is entered.
			State = 1489;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==T__105 || _la==T__118) {
				{
				// This nested check is a second lookahead inside the group. It only decides
				// whether tableRowFormat comes before tableFileFormat.
				State = 1486;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==T__105) {
					{
					State = 1485;
					tableRowFormat();
					}
				}

				State = 1488;
				tableFileFormat();
				}
			}

			// The remaining three optional clauses follow the same pattern. They are keyed on
			// T__126, T__156 and T__75 in that order, and each is skipped silently when its token
			// is absent.
			State = 1493;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==T__126) {
				{
				State = 1491;
				Match(T__126);
				State = 1492;
				locationPath();
				}
			}

			State = 1496;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==T__156) {
				{
				State = 1495;
				tablePropertiesPrefixed();
				}
			}

			State = 1499;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==T__75) {
				{
				State = 1498;
				tableComment();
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

	/// <summary>
	/// Matches an identifier followed by zero or more T__331 identifier pairs. For a T__331 b
	/// T__331 c, the loop runs twice and stops at the first token that is not T__331. A trailing
	/// T__331 with no identifier after it fails inside identifier().
	/// </summary>
	[RuleVersion(0)]
	public LocationPathContext locationPath() {
		LocationPathContext _localctx = new LocationPathContext(Context, State);
		EnterRule(_localctx, 162, RULE_locationPath);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1501;
			identifier();
			State = 1506;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// The loop condition is the only exit. Any token other than T__331 ends the rule and
			// is left for the caller.
			while (_la==T__331) {
				{
				{
				State = 1502;
				Match(T__331);
				State = 1503;
				identifier();
				}
				}
				// Each iteration resets State to the loop-back point and calls Sync before
				// rereading LA(1), so recovery inside the loop knows it is between repetitions.
				State = 1508;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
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

	/// <summary>
	/// Five required elements in fixed order with no optional parts. Unlike createIndexStatement,
	/// no T__36 token comes between T__33 and tableName here.
	/// </summary>
	[RuleVersion(0)]
	public DropIndexStatementContext dropIndexStatement() {
		DropIndexStatementContext _localctx = new DropIndexStatementContext(Context, State);
		EnterRule(_localctx, 164, RULE_dropIndexStatement);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1509;
			Match(T__72);
			State = 1510;
			Match(T__39);
			State = 1511;
			identifier();
			State = 1512;
			Match(T__33);
			State = 1513;
			tableName();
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

	/// <summary>
	/// Matches tableName, then a partitionSpec only when the next token is T__34; otherwise it
	/// stops after the table name.
	/// </summary>
	[RuleVersion(0)]
	public TablePartitionPrefixContext tablePartitionPrefix() {
		TablePartitionPrefixContext _localctx = new TablePartitionPrefixContext(Context, State);
		EnterRule(_localctx, 166, RULE_tablePartitionPrefix);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1515;
			tableName();
			State = 1517;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==T__34) {
				{
				State = 1516;
				partitionSpec();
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

	/// <summary>
	/// Matches the fixed pair T__4 T__310. Because T__4 is its first token,
	/// alterStatementSuffixCompact can decide whether to call it by checking for T__4 alone.
	/// </summary>
	[RuleVersion(0)]
	public BlockingContext blocking() {
		BlockingContext _localctx = new BlockingContext(Context, State);
		EnterRule(_localctx, 168, RULE_blocking);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1519;
			Match(T__4);
			State = 1520;
			Match(T__310);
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

	/// <summary>
	/// Requires T__255 and T__361, then two independent optional parts: blocking, keyed on T__4,
	/// and a T__148 T__25 T__156 tableProperties clause, keyed on T__148. Both may appear, but only
	/// in that order.
	/// </summary>
	[RuleVersion(0)]
	public AlterStatementSuffixCompactContext alterStatementSuffixCompact() {
		AlterStatementSuffixCompactContext _localctx = new AlterStatementSuffixCompactContext(Context, State);
		EnterRule(_localctx, 170, RULE_alterStatementSuffixCompact);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1522;
			Match(T__255);
			State = 1523;
			Match(T__361);
			State = 1525;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// The guard token matches blocking's first Match, so calling blocking here cannot fail
			// on its first token.
			if (_la==T__4) {
				{
				State = 1524;
				blocking();
				}
			}

			State = 1531;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==T__148) {
				{
				State = 1527;
				Match(T__148);
				State = 1528;
				Match(T__25);
				State = 1529;
				Match(T__156);
				State = 1530;
				tableProperties();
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

	/// <summary>
	/// Three required elements: T__154, T__253, then a principalName sub-rule.
	/// </summary>
	[RuleVersion(0)]
	public AlterStatementSuffixSetOwnerContext alterStatementSuffixSetOwner() {
		AlterStatementSuffixSetOwnerContext _localctx = new AlterStatementSuffixSetOwnerContext(Context, State);
		EnterRule(_localctx, 172, RULE_alterStatementSuffixSetOwner);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1533;
			Match(T__154);
			State = 1534;
			Match(T__253);
			State = 1535;
			principalName();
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

	/// <summary>
	/// Chooses between two alternatives with AdaptivePredict decision 113 instead of a simple token
	/// test. T__120, which starts alternative 1, is also in the token set that can begin
	/// identifier, so one token of lookahead cannot separate them. If no alternative is viable, the
	/// prediction throws NoViableAltException, which the catch below handles.
	/// </summary>
	[RuleVersion(0)]
	public FileFormatContext fileFormat() {
		FileFormatContext _localctx = new FileFormatContext(Context, State);
		EnterRule(_localctx, 174, RULE_fileFormat);
		int _la;
		try {
			State = 1550;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,113,Context) ) {
			// Alternative 1 is three keyword and T__361 pairs (T__120, T__121, T__147), optionally
			// followed by a fourth and fifth pair (T__122, T__123). The optional pairs are present
			// only when T__122 comes next.
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 1537;
				Match(T__120);
				State = 1538;
				Match(T__361);
				State = 1539;
				Match(T__121);
				State = 1540;
				Match(T__361);
				State = 1541;
				Match(T__147);
				State = 1542;
				Match(T__361);
				State = 1547;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==T__122) {
					{
					State = 1543;
					Match(T__122);
					State = 1544;
					Match(T__361);
					State = 1545;
					Match(T__123);
					State = 1546;
					Match(T__361);
					}
				}

				}
				break;
			// Alternative 2 accepts any single identifier.
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 1549;
				identifier();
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

	/// <summary>
	/// Matches T__120 T__361 T__147 T__361. This is the same shape as fileFormat's first
	/// alternative without the T__121 pair and without the optional tail.
	/// </summary>
	[RuleVersion(0)]
	public InputFileFormatContext inputFileFormat() {
		InputFileFormatContext _localctx = new InputFileFormatContext(Context, State);
		EnterRule(_localctx, 176, RULE_inputFileFormat);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1552;
			Match(T__120);
			State = 1553;
			Match(T__361);
			State = 1554;
			Match(T__147);
			State = 1555;
			Match(T__361);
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

	/// <summary>
	/// Matches an identifier, an optional T__331 identifier qualifier, and then an optional
	/// identifier followed by a dotted chain. Each link in that chain is T__331 followed by T__159,
	/// T__115, T__158 or an identifier.
	/// </summary>
	[RuleVersion(0)]
	public TabTypeExprContext tabTypeExpr() {
		TabTypeExprContext _localctx = new TabTypeExprContext(Context, State);
		EnterRule(_localctx, 178, RULE_tabTypeExpr);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1557;
			identifier();
			State = 1560;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// At most one qualifier is taken here. A second T__331 is not consumed by this check
			// and is handled by the chain logic below.
			if (_la==T__331) {
				{
				State = 1558;
				Match(T__331);
				State = 1559;
				identifier();
				}
			}

			State = 1575;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// This tests whether _la is in a large token set, split into 64-bit windows based at
			// 0, 68, 134, 198, 264 and 328. In each window, (x & ~0x3f) == 0 checks that the
			// offset is in 0..63, and 1L << offset selects its bit. For example, _la = 368 gives
			// 368 - 328 = 40, which passes the range check, so bit 40 of the last mask is tested;
			// the literal 368 sets exactly that bit. Tokens outside every window fail all tests,
			// and the optional part is skipped.
			if ((((_la) & ~0x3f) == 0 && ((1L << _la) & ((1L << T__11) | (1L << T__12) | (1L << T__13) | (1L << T__14) | (1L << T__25) | (1L << T__35) | (1L << T__37) | (1L << T__38) | (1L << T__39) | (1L << T__40) | (1L << T__41) | (1L << T__42) | (1L << T__43) | (1L << T__44) | (1L << T__45) | (1L << T__46) | (1L << T__50) | (1L << T__51) | (1L << T__52) | (1L << T__55) | (1L << T__56) | (1L << T__58) | (1L << T__59) | (1L << T__60) | (1L << T__61))) != 0) || ((((_la - 68)) & ~0x3f) == 0 && ((1L << (_la - 68)) & ((1L << (T__67 - 68)) | (1L << (T__69 - 68)) | (1L << (T__70 - 68)) | (1L << (T__73 - 68)) | (1L << (T__75 - 68)) | (1L << (T__77 - 68)) | (1L << (T__85 - 68)) | (1L << (T__89 - 68)) | (1L << (T__92 - 68)) | (1L << (T__96 - 68)) | (1L << (T__98 - 68)) | (1L << (T__100 - 68)) | (1L << (T__101 - 68)) | (1L << (T__102 - 68)) | (1L << (T__104 - 68)) | (1L << (T__107 - 68)) | (1L << (T__108 - 68)) | (1L << (T__109 - 68)) | (1L << (T__110 - 68)) | (1L << (T__111 - 68)) | (1L << (T__112 - 68)) | (1L << (T__113 - 68)) | (1L << (T__114 - 68)) | (1L << (T__115 - 68)) | (1L << (T__116 - 68)) | (1L << (T__117 - 68)) | (1L << (T__118 - 68)) | (1L << (T__119 - 68)) | (1L << (T__120 - 68)) | (1L << (T__121 - 68)) | (1L << (T__122 - 68)) | (1L << (T__123 - 68)) | (1L << (T__124 - 68)) | (1L << (T__125 - 68)) | (1L << (T__126 - 68)) | (1L << (T__128 - 68)))) != 0) || ((((_la - 134)) & ~0x3f) == 0 && ((1L << (_la - 134)) & ((1L << (T__133 - 134)) | (1L << (T__134 - 134)) | (1L << (T__137 - 134)) | (1L << (T__140 - 134)) | (1L << (T__141 - 134)) | (1L << (T__142 - 134)) | (1L << (T__144 - 134)) | (1L << (T__145 - 134)) | (1L << (T__146 - 134)) | (1L << (T__147 - 134)) | (1L << (T__149 - 134)) | (1L << (T__150 - 134)) | (1L << (T__151 - 134)) | (1L << (T__152 - 134)) | (1L << (T__153 - 134)) | (1L << (T__155 - 134)) | (1L << (T__156 - 134)) | (1L << (T__157 - 134)) | (1L << (T__158 - 134)) | (1L << (T__159 - 134)) | (1L << (T__160 - 134)) | (1L << (T__166 - 134)) | (1L << (T__167 - 134)) | (1L << (T__168 - 134)) | (1L << (T__169 - 134)) | (1L << (T__170 - 134)) | (1L << (T__171 - 134)) | (1L << (T__173 - 134)) | (1L << (T__177 - 134)) | (1L << (T__178 - 134)) | (1L << (T__181 - 134)) | (1L << (T__182 - 134)) | (1L << (T__183 - 134)) | (1L << (T__184 - 134)) | (1L << (T__187 - 134)) | (1L << (T__188 - 134)) | (1L << (T__189 - 134)) | (1L << (T__190 - 134)) | (1L << (T__191 - 134)) | (1L << (T__192 - 134)) | (1L << (T__193 - 134)) | (1L << (T__195 - 134)) | (1L << (T__196 - 134)))) != 0) || ((((_la - 198)) & ~0x3f) == 0 && ((1L << (_la - 198)) & ((1L << (T__197 - 198)) | (1L << (T__199 - 198)) | (1L << (T__201 - 198)) | (1L << (T__202 - 198)) | (1L << (T__207 - 198)) | (1L << (T__210 - 198)) | (1L << (T__211 - 198)) | (1L << (T__212 - 198)) | (1L << (T__214 - 198)) | (1L << (T__215 - 198)) | (1L << (T__216 - 198)) | (1L << (T__217 - 198)) | (1L << (T__218 - 198)) | (1L << (T__219 - 198)) | (1L << (T__220 - 198)) | (1L << (T__221 - 198)) | (1L << (T__222 - 198)) | (1L << (T__224 - 198)) | (1L << (T__225 - 198)) | (1L << (T__226 - 198)) | (1L << (T__229 - 198)) | (1L << (T__242 - 198)) | (1L << (T__244 - 198)) | (1L << (T__246 - 198)) | (1L << (T__247 - 198)) | (1L << (T__250 - 198)) | (1L << (T__251 - 198)) | (1L << (T__252 - 198)) | (1L << (T__253 - 198)) | (1L << (T__254 - 198)) | (1L << (T__255 - 198)) | (1L << (T__256 - 198)) | (1L << (T__257 - 198)) | (1L << (T__258 - 198)) | (1L << (T__260 - 198)))) != 0) || ((((_la - 264)) & ~0x3f) == 0 && ((1L << (_la - 264)) & ((1L << (T__263 - 264)) | (1L << (T__264 - 264)) | (1L << (T__265 - 264)) | (1L << (T__266 - 264)) | (1L << (T__267 - 264)) | (1L << (T__268 - 264)) | (1L << (T__269 - 264)) | (1L << (T__270 - 264)) | (1L << (T__271 - 264)) | (1L << (T__272 - 264)) | (1L << (T__273 - 264)) | (1L << (T__275 - 264)) | (1L << (T__278 - 264)) | (1L << (T__280 - 264)) | (1L << (T__281 - 264)) | (1L << (T__282 - 264)) | (1L << (T__283 - 264)) | (1L << (T__284 - 264)) | (1L << (T__285 - 264)) | (1L << (T__290 - 264)) | (1L << (T__291 - 264)) | (1L << (T__292 - 264)) | (1L << (T__293 - 264)) | (1L << (T__294 - 264)) | (1L << (T__296 - 264)) | (1L << (T__297 - 264)) | (1L << (T__301 - 264)) | (1L << (T__302 - 264)) | (1L << (T__303 - 264)) | (1L << (T__304 - 264)) | (1L << (T__305 - 264)) | (1L << (T__306 - 264)) | (1L << (T__307 - 264)) | (1L << (T__308 - 264)) | (1L << (T__309 - 264)) | (1L << (T__310 - 264)) | (1L << (T__311 - 264)) | (1L << (T__312 - 264)) | (1L << (T__313 - 264)) | (1L << (T__314 - 264)) | (1L << (T__315 - 264)) | (1L << (T__316 - 264)) | (1L << (T__317 - 264)) | (1L << (T__318 - 264)) | (1L << (T__319 - 264)) | (1L << (T__320 - 264)) | (1L << (T__321 - 264)) | (1L << (T__322 - 264)) | (1L << (T__323 - 264)) | (1L << (T__324 - 264)) | (1L << (T__325 - 264)) | (1L << (T__326 - 264)))) != 0) || ((((_la - 328)) & ~0x3f) == 0 && ((1L << (_la - 328)) & ((1L << (T__327 - 328)) | (1L << (T__328 - 328)) | (1L << (368 - 328)))) != 0)) {
				{
				State = 1562;
				identifier();
				State = 1572;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// The chain repeats while T__331 follows, so any number of links is accepted,
				// including none after the first identifier.
				while (_la==T__331) {
					{
					State = 1563;
					Match(T__331);
					State = 1568;
					ErrorHandler.Sync(this);
					// AdaptivePredict decision 115 is needed because T__159, T__115 and T__158 are
					// all members of the token set tested above before identifier. A single token
					// therefore cannot tell the keyword cases apart from the identifier case.
					switch ( Interpreter.AdaptivePredict(TokenStream,115,Context) ) {
					case 1:
						{
						State = 1564;
						Match(T__159);
						}
						break;
					case 2:
						{
						State = 1565;
						Match(T__115);
						}
						break;
					case 3:
						{
						State = 1566;
						Match(T__158);
						}
						break;
					case 4:
						{
						State = 1567;
						identifier();
						}
						break;
					}
					}
					State = 1574;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
				}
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

	/// <summary>
	/// Matches tabTypeExpr, then a partitionSpec only when T__34 follows. This is the same shape as
	/// tablePartitionPrefix, but it starts from tabTypeExpr instead of tableName.
	/// </summary>
	[RuleVersion(0)]
	public PartTypeExprContext partTypeExpr() {
		PartTypeExprContext _localctx = new PartTypeExprContext(Context, State);
		EnterRule(_localctx, 180, RULE_partTypeExpr);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1577;
			tabTypeExpr();
			State = 1579;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==T__34) {
				{
				State = 1578;
				partitionSpec();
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

	/// <summary>
	/// Matches tableName, an optional partitionSpec on T__34, and then an optional extColumnName.
	/// </summary>
	[RuleVersion(0)]
	public TabPartColTypeExprContext tabPartColTypeExpr() {
		TabPartColTypeExprContext _localctx = new TabPartColTypeExprContext(Context, State);
		EnterRule(_localctx, 182, RULE_tabPartColTypeExpr);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1581;
			tableName();
			State = 1583;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==T__34) {
				{
				State = 1582;
				partitionSpec();
				}
			}

			State = 1586;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// This uses the same windowed token-set test as tabTypeExpr. T__34 is not in that set,
			// so the two optional parts never compete for the same lookahead token.
			if ((((_la) & ~0x3f) == 0 && ((1L << _la) & ((1L << T__11) | (1L << T__12) | (1L << T__13) | (1L << T__14) | (1L << T__25) | (1L << T__35) | (1L << T__37) | (1L << T__38) | (1L << T__39) | (1L << T__40) | (1L << T__41) | (1L << T__42) | (1L << T__43) | (1L << T__44) | (1L << T__45) | (1L << T__46) | (1L << T__50) | (1L << T__51) | (1L << T__52) | (1L << T__55) | (1L << T__56) | (1L << T__58) | (1L << T__59) | (1L << T__60) | (1L << T__61))) != 0) || ((((_la - 68)) & ~0x3f) == 0 && ((1L << (_la - 68)) & ((1L << (T__67 - 68)) | (1L << (T__69 - 68)) | (1L << (T__70 - 68)) | (1L << (T__73 - 68)) | (1L << (T__75 - 68)) | (1L << (T__77 - 68)) | (1L << (T__85 - 68)) | (1L << (T__89 - 68)) | (1L << (T__92 - 68)) | (1L << (T__96 - 68)) | (1L << (T__98 - 68)) | (1L << (T__100 - 68)) | (1L << (T__101 - 68)) | (1L << (T__102 - 68)) | (1L << (T__104 - 68)) | (1L << (T__107 - 68)) | (1L << (T__108 - 68)) | (1L << (T__109 - 68)) | (1L << (T__110 - 68)) | (1L << (T__111 - 68)) | (1L << (T__112 - 68)) | (1L << (T__113 - 68)) | (1L << (T__114 - 68)) | (1L << (T__115 - 68)) | (1L << (T__116 - 68)) | (1L << (T__117 - 68)) | (1L << (T__118 - 68)) | (1L << (T__119 - 68)) | (1L << (T__120 - 68)) | (1L << (T__121 - 68)) | (1L << (T__122 - 68)) | (1L << (T__123 - 68)) | (1L << (T__124 - 68)) | (1L << (T__125 - 68)) | (1L << (T__126 - 68)) | (1L << (T__128 - 68)))) != 0) || ((((_la - 134)) & ~0x3f) == 0 && ((1L << (_la - 134)) & ((1L << (T__133 - 134)) | (1L << (T__134 - 134)) | (1L << (T__137 - 134)) | (1L << (T__140 - 134)) | (1L << (T__141 - 134)) | (1L << (T__142 - 134)) | (1L << (T__144 - 134)) | (1L << (T__145 - 134)) | (1L << (T__146 - 134)) | (1L << (T__147 - 134)) | (1L << (T__149 - 134)) | (1L << (T__150 - 134)) | (1L << (T__151 - 134)) | (1L << (T__152 - 134)) | (1L << (T__153 - 134)) | (1L << (T__155 - 134)) | (1L << (T__156 - 134)) | (1L << (T__157 - 134)) | (1L << (T__158 - 134)) | (1L << (T__159 - 134)) | (1L << (T__160 - 134)) | (1L << (T__166 - 134)) | (1L << (T__167 - 134)) | (1L << (T__168 - 134)) | (1L << (T__169 - 134)) | (1L << (T__170 - 134)) | (1L << (T__171 - 134)) | (1L << (T__173 - 134)) | (1L << (T__177 - 134)) | (1L << (T__178 - 134)) | (1L << (T__181 - 134)) | (1L << (T__182 - 134)) | (1L << (T__183 - 134)) | (1L << (T__184 - 134)) | (1L << (T__187 - 134)) | (1L << (T__188 - 134)) | (1L << (T__189 - 134)) | (1L << (T__190 - 134)) | (1L << (T__191 - 134)) | (1L << (T__192 - 134)) | (1L << (T__193 - 134)) | (1L << (T__195 - 134)) | (1L << (T__196 - 134)))) != 0) || ((((_la - 198)) & ~0x3f) == 0 && ((1L << (_la - 198)) & ((1L << (T__197 - 198)) | (1L << (T__199 - 198)) | (1L << (T__201 - 198)) | (1L << (T__202 - 198)) | (1L << (T__207 - 198)) | (1L << (T__210 - 198)) | (1L << (T__211 - 198)) | (1L << (T__212 - 198)) | (1L << (T__214 - 198)) | (1L << (T__215 - 198)) | (1L << (T__216 - 198)) | (1L << (T__217 - 198)) | (1L << (T__218 - 198)) | (1L << (T__219 - 198)) | (1L << (T__220 - 198)) | (1L << (T__221 - 198)) | (1L << (T__222 - 198)) | (1L << (T__224 - 198)) | (1L << (T__225 - 198)) | (1L << (T__226 - 198)) | (1L << (T__229 - 198)) | (1L << (T__242 - 198)) | (1L << (T__244 - 198)) | (1L << (T__246 - 198)) | (1L << (T__247 - 198)) | (1L << (T__250 - 198)) | (1L << (T__251 - 198)) | (1L << (T__252 - 198)) | (1L << (T__253 - 198)) | (1L << (T__254 - 198)) | (1L << (T__255 - 198)) | (1L << (T__256 - 198)) | (1L << (T__257 - 198)) | (1L << (T__258 - 198)) | (1L << (T__260 - 198)))) != 0) || ((((_la - 264)) & ~0x3f) == 0 && ((1L << (_la - 264)) & ((1L << (T__263 - 264)) | (1L << (T__264 - 264)) | (1L << (T__265 - 264)) | (1L << (T__266 - 264)) | (1L << (T__267 - 264)) | (1L << (T__268 - 264)) | (1L << (T__269 - 264)) | (1L << (T__270 - 264)) | (1L << (T__271 - 264)) | (1L << (T__272 - 264)) | (1L << (T__273 - 264)) | (1L << (T__275 - 264)) | (1L << (T__278 - 264)) | (1L << (T__280 - 264)) | (1L << (T__281 - 264)) | (1L << (T__282 - 264)) | (1L << (T__283 - 264)) | (1L << (T__284 - 264)) | (1L << (T__285 - 264)) | (1L << (T__290 - 264)) | (1L << (T__291 - 264)) | (1L << (T__292 - 264)) | (1L << (T__293 - 264)) | (1L << (T__294 - 264)) | (1L << (T__296 - 264)) | (1L << (T__297 - 264)) | (1L << (T__301 - 264)) | (1L << (T__302 - 264)) | (1L << (T__303 - 264)) | (1L << (T__304 - 264)) | (1L << (T__305 - 264)) | (1L << (T__306 - 264)) | (1L << (T__307 - 264)) | (1L << (T__308 - 264)) | (1L << (T__309 - 264)) | (1L << (T__310 - 264)) | (1L << (T__311 - 264)) | (1L << (T__312 - 264)) | (1L << (T__313 - 264)) | (1L << (T__314 - 264)) | (1L << (T__315 - 264)) | (1L << (T__316 - 264)) | (1L << (T__317 - 264)) | (1L << (T__318 - 264)) | (1L << (T__319 - 264)) | (1L << (T__320 - 264)) | (1L << (T__321 - 264)) | (1L << (T__322 - 264)) | (1L << (T__323 - 264)) | (1L << (T__324 - 264)) | (1L << (T__325 - 264)) | (1L << (T__326 - 264)))) != 0) || ((((_la - 328)) & ~0x3f) == 0 && ((1L << (_la - 328)) & ((1L << (T__327 - 328)) | (1L << (T__328 - 328)) | (1L << (368 - 328)))) != 0)) {
				{
				State = 1585;
				extColumnName();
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

	/// <summary>
	/// Requires one leading token, T__12 or T__71, then one of four forms chosen by prediction.
	/// Three forms start with their own tokens; the fourth is a bare tabPartColTypeExpr.
	/// </summary>
	[RuleVersion(0)]
	public DescStatementContext descStatement() {
		DescStatementContext _localctx = new DescStatementContext(Context, State);
		EnterRule(_localctx, 184, RULE_descStatement);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1588;
			// This matches a token set inline instead of calling Match. If the token is in the
			// set, ReportMatch clears any error-recovery mode before Consume advances. Otherwise
			// RecoverInline attempts a single-token repair or throws.
			_la = TokenStream.LA(1);
			if ( !(_la==T__12 || _la==T__71) ) {
			ErrorHandler.RecoverInline(this);
			}
			else {
				ErrorHandler.ReportMatch(this);
			    Consume();
			}
			State = 1602;
			ErrorHandler.Sync(this);
			// AdaptivePredict decision 123 is used because some leading tokens, such as T__183 and
			// T__144, also belong to the token set that guards identifier calls elsewhere in this
			// class. One token of lookahead therefore does not always separate these forms.
			switch ( Interpreter.AdaptivePredict(TokenStream,123,Context) ) {
			case 1:
				{
				// Form 1 is T__180 or T__183, an optional T__143, then an identifier.
				State = 1589;
				_la = TokenStream.LA(1);
				if ( !(_la==T__180 || _la==T__183) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
				State = 1591;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==T__143) {
					{
					State = 1590;
					Match(T__143);
					}
				}

				State = 1593;
				identifier();
				}
				break;
			case 2:
				{
				// Form 2 is T__138, an optional T__143, then descFuncNames.
				State = 1594;
				Match(T__138);
				State = 1596;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==T__143) {
					{
					State = 1595;
					Match(T__143);
					}
				}

				State = 1598;
				descFuncNames();
				}
				break;
			case 3:
				{
				// Form 3 is T__143 or T__144 followed by tabPartColTypeExpr. Form 4 below is the
				// same expression with no leading token.
				State = 1599;
				_la = TokenStream.LA(1);
				if ( !(_la==T__143 || _la==T__144) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
				State = 1600;
				tabPartColTypeExpr();
				}
				break;
			case 4:
				{
				State = 1601;
				tabPartColTypeExpr();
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

	/// <summary>
	/// Requires T__201 T__36 tableOrPartition. It then branches on a single lookahead token: T__217
	/// leads to a T__218 clause, T__285 leads to T__285 T__59, and any other token throws.
	/// </summary>
	[RuleVersion(0)]
	public AnalyzeStatementContext analyzeStatement() {
		AnalyzeStatementContext _localctx = new AnalyzeStatementContext(Context, State);
		EnterRule(_localctx, 186, RULE_analyzeStatement);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1604;
			Match(T__201);
			State = 1605;
			Match(T__36);
			State = 1606;
			tableOrPartition();
			State = 1619;
			ErrorHandler.Sync(this);
			// This decision needs only LA(1), so it switches on the token directly without calling
			// AdaptivePredict.
			switch (TokenStream.LA(1)) {
			case T__217:
				{
				State = 1607;
				Match(T__217);
				State = 1608;
				Match(T__218);
				State = 1615;
				ErrorHandler.Sync(this);
				// After T__217 T__218, the next token selects among three options. T__334 selects
				// the empty option and is left unconsumed for the caller. T__244 is consumed
				// alone. T__230 is followed by T__38 and an optional column list. Any other token
				// matches nothing here.
				switch (TokenStream.LA(1)) {
				case T__334:
					{
					}
					break;
				case T__244:
					{
					State = 1609;
					Match(T__244);
					}
					break;
				case T__230:
					{
					State = 1610;
					Match(T__230);
					State = 1611;
					Match(T__38);
					State = 1613;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					// The column list is optional. It is parsed only when the next token is in the
					// same windowed set that guards identifier elsewhere, so T__230 T__38 followed
					// by a token outside that set ends the clause.
					if ((((_la) & ~0x3f) == 0 && ((1L << _la) & ((1L << T__11) | (1L << T__12) | (1L << T__13) | (1L << T__14) | (1L << T__25) | (1L << T__35) | (1L << T__37) | (1L << T__38) | (1L << T__39) | (1L << T__40) | (1L << T__41) | (1L << T__42) | (1L << T__43) | (1L << T__44) | (1L << T__45) | (1L << T__46) | (1L << T__50) | (1L << T__51) | (1L << T__52) | (1L << T__55) | (1L << T__56) | (1L << T__58) | (1L << T__59) | (1L << T__60) | (1L << T__61))) != 0) || ((((_la - 68)) & ~0x3f) == 0 && ((1L << (_la - 68)) & ((1L << (T__67 - 68)) | (1L << (T__69 - 68)) | (1L << (T__70 - 68)) | (1L << (T__73 - 68)) | (1L << (T__75 - 68)) | (1L << (T__77 - 68)) | (1L << (T__85 - 68)) | (1L << (T__89 - 68)) | (1L << (T__92 - 68)) | (1L << (T__96 - 68)) | (1L << (T__98 - 68)) | (1L << (T__100 - 68)) | (1L << (T__101 - 68)) | (1L << (T__102 - 68)) | (1L << (T__104 - 68)) | (1L << (T__107 - 68)) | (1L << (T__108 - 68)) | (1L << (T__109 - 68)) | (1L << (T__110 - 68)) | (1L << (T__111 - 68)) | (1L << (T__112 - 68)) | (1L << (T__113 - 68)) | (1L << (T__114 - 68)) | (1L << (T__115 - 68)) | (1L << (T__116 - 68)) | (1L << (T__117 - 68)) | (1L << (T__118 - 68)) | (1L << (T__119 - 68)) | (1L << (T__120 - 68)) | (1L << (T__121 - 68)) | (1L << (T__122 - 68)) | (1L << (T__123 - 68)) | (1L << (T__124 - 68)) | (1L << (T__125 - 68)) | (1L << (T__126 - 68)) | (1L << (T__128 - 68)))) != 0) || ((((_la - 134)) & ~0x3f) == 0 && ((1L << (_la - 134)) & ((1L << (T__133 - 134)) | (1L << (T__134 - 134)) | (1L << (T__137 - 134)) | (1L << (T__140 - 134)) | (1L << (T__141 - 134)) | (1L << (T__142 - 134)) | (1L << (T__144 - 134)) | (1L << (T__145 - 134)) | (1L << (T__146 - 134)) | (1L << (T__147 - 134)) | (1L << (T__149 - 134)) | (1L << (T__150 - 134)) | (1L << (T__151 - 134)) | (1L << (T__152 - 134)) | (1L << (T__153 - 134)) | (1L << (T__155 - 134)) | (1L << (T__156 - 134)) | (1L << (T__157 - 134)) | (1L << (T__158 - 134)) | (1L << (T__159 - 134)) | (1L << (T__160 - 134)) | (1L << (T__166 - 134)) | (1L << (T__167 - 134)) | (1L << (T__168 - 134)) | (1L << (T__169 - 134)) | (1L << (T__170 - 134)) | (1L << (T__171 - 134)) | (1L << (T__173 - 134)) | (1L << (T__177 - 134)) | (1L << (T__178 - 134)) | (1L << (T__181 - 134)) | (1L << (T__182 - 134)) | (1L << (T__183 - 134)) | (1L << (T__184 - 134)) | (1L << (T__187 - 134)) | (1L << (T__188 - 134)) | (1L << (T__189 - 134)) | (1L << (T__190 - 134)) | (1L << (T__191 - 134)) | (1L << (T__192 - 134)) | (1L << (T__193 - 134)) | (1L << (T__195 - 134)) | (1L << (T__196 - 134)))) != 0) || ((((_la - 198)) & ~0x3f) == 0 && ((1L << (_la - 198)) & ((1L << (T__197 - 198)) | (1L << (T__199 - 198)) | (1L << (T__201 - 198)) | (1L << (T__202 - 198)) | (1L << (T__207 - 198)) | (1L << (T__210 - 198)) | (1L << (T__211 - 198)) | (1L << (T__212 - 198)) | (1L << (T__214 - 198)) | (1L << (T__215 - 198)) | (1L << (T__216 - 198)) | (1L << (T__217 - 198)) | (1L << (T__218 - 198)) | (1L << (T__219 - 198)) | (1L << (T__220 - 198)) | (1L << (T__221 - 198)) | (1L << (T__222 - 198)) | (1L << (T__224 - 198)) | (1L << (T__225 - 198)) | (1L << (T__226 - 198)) | (1L << (T__229 - 198)) | (1L << (T__242 - 198)) | (1L << (T__244 - 198)) | (1L << (T__246 - 198)) | (1L << (T__247 - 198)) | (1L << (T__250 - 198)) | (1L << (T__251 - 198)) | (1L << (T__252 - 198)) | (1L << (T__253 - 198)) | (1L << (T__254 - 198)) | (1L << (T__255 - 198)) | (1L << (T__256 - 198)) | (1L << (T__257 - 198)) | (1L << (T__258 - 198)) | (1L << (T__260 - 198)))) != 0) || ((((_la - 264)) & ~0x3f) == 0 && ((1L << (_la - 264)) & ((1L << (T__263 - 264)) | (1L << (T__264 - 264)) | (1L << (T__265 - 264)) | (1L << (T__266 - 264)) | (1L << (T__267 - 264)) | (1L << (T__268 - 264)) | (1L << (T__269 - 264)) | (1L << (T__270 - 264)) | (1L << (T__271 - 264)) | (1L << (T__272 - 264)) | (1L << (T__273 - 264)) | (1L << (T__275 - 264)) | (1L << (T__278 - 264)) | (1L << (T__280 - 264)) | (1L << (T__281 - 264)) | (1L << (T__282 - 264)) | (1L << (T__283 - 264)) | (1L << (T__284 - 264)) | (1L << (T__285 - 264)) | (1L << (T__290 - 264)) | (1L << (T__291 - 264)) | (1L << (T__292 - 264)) | (1L << (T__293 - 264)) | (1L << (T__294 - 264)) | (1L << (T__296 - 264)) | (1L << (T__297 - 264)) | (1L << (T__301 - 264)) | (1L << (T__302 - 264)) | (1L << (T__303 - 264)) | (1L << (T__304 - 264)) | (1L << (T__305 - 264)) | (1L << (T__306 - 264)) | (1L << (T__307 - 264)) | (1L << (T__308 - 264)) | (1L << (T__309 - 264)) | (1L << (T__310 - 264)) | (1L << (T__311 - 264)) | (1L << (T__312 - 264)) | (1L << (T__313 - 264)) | (1L << (T__314 - 264)) | (1L << (T__315 - 264)) | (1L << (T__316 - 264)) | (1L << (T__317 - 264)) | (1L << (T__318 - 264)) | (1L << (T__319 - 264)) | (1L << (T__320 - 264)) | (1L << (T__321 - 264)) | (1L << (T__322 - 264)) | (1L << (T__323 - 264)) | (1L << (T__324 - 264)) | (1L << (T__325 - 264)) | (1L << (T__326 - 264)))) != 0) || ((((_la - 328)) & ~0x3f) == 0 && ((1L << (_la - 328)) & ((1L << (T__327 - 328)) | (1L << (T__328 - 328)) | (1L << (368 - 328)))) != 0)) {
						{
						State = 1612;
						columnNameList();
						}
					}

					}
					break;
				}
				}
				break;
			case T__285:
				{
				State = 1617;
				Match(T__285);
				State = 1618;
				Match(T__59);
				}
				break;
			default:
				// This exception is caught just below, where it is stored, reported and recovered
				// from like any other recognition error.
				throw new NoViableAltException(this);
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
}
}
