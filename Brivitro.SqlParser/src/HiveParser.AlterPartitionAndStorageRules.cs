/*
 * Recursive-descent rule methods for HiveParser that recognize the tails of ALTER statements:
 * adding, dropping, touching, archiving, renaming and exchanging partitions, plus properties,
 * SerDe, file format, bucketing, skew, location and statistics clauses. Each method creates its
 * own context node, enters it, then consumes tokens with Match or calls other rule methods, whose
 * contexts become its children through the shared Context and State. Optional and repeated pieces
 * are chosen by peeking at the next token with TokenStream.LA(1). Where alternatives start with
 * the same token, Interpreter.AdaptivePredict decides instead. Every method catches
 * RecognitionException itself, records it on its context, reports it and recovers, so parsing goes
 * on and a partly filled context is still returned.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class HiveParser : Parser {

	/// <summary>
	/// Parses ADD, an optional IF NOT EXISTS, then one or more partition elements. The do-while
	/// runs the element rule before testing lookahead, so a bare ADD still calls
	/// alterStatementSuffixAddPartitionsElement and the error surfaces inside it. Further elements
	/// are taken only while the next token is PARTITION, and no commas separate them.
	/// </summary>
	[RuleVersion(0)]
	public AlterStatementSuffixAddPartitionsContext alterStatementSuffixAddPartitions() {
		AlterStatementSuffixAddPartitionsContext _localctx = new AlterStatementSuffixAddPartitionsContext(Context, State);
		// EnterRule makes this context current. The ExitRule in the finally block restores the
		// parent even when a RecognitionException escapes the body, which keeps the context stack
		// balanced for the caller.
		EnterRule(_localctx, 108, RULE_alterStatementSuffixAddPartitions);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			// State holds the grammar position before each step, so error reporting and recovery
			// know which tokens were expected at the point of failure.
			State = 1281;
			Match(ADD);
			State = 1283;
			// Sync lets the error strategy report or skip stray tokens at this decision point
			// before the lookahead below is read.
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// Only the IF token is checked here. The rest of the clause is left to ifNotExists, so
			// IF followed by anything unexpected fails inside that rule, not here.
			if (_la==IF) {
				{
				State = 1282;
				ifNotExists();
				}
			}

			State = 1286;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			do {
				{
				{
				State = 1285;
				alterStatementSuffixAddPartitionsElement();
				}
				}
				State = 1288;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
			} while ( _la==PARTITION );
			}
		}
		catch (RecognitionException re) {
			// The exception is kept on the context so callers and tree walkers can see this
			// subtree failed. Recover then discards tokens so the enclosing rule can resume.
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		// Returned even after an error, so check its exception field before trusting its children.
		return _localctx;
	}

	/// <summary>
	/// Parses one partitionSpec, optionally followed by a partitionLocation. For PARTITION (...)
	/// LOCATION 'p', both children are present. Without LOCATION, the context holds only the spec.
	/// </summary>
	[RuleVersion(0)]
	public AlterStatementSuffixAddPartitionsElementContext alterStatementSuffixAddPartitionsElement() {
		AlterStatementSuffixAddPartitionsElementContext _localctx = new AlterStatementSuffixAddPartitionsElementContext(Context, State);
		EnterRule(_localctx, 110, RULE_alterStatementSuffixAddPartitionsElement);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1290;
			partitionSpec();
			State = 1292;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==LOCATION) {
				{
				State = 1291;
				partitionLocation();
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
	/// Parses TOUCH and then zero or more partitionSpec. Unlike ADD, the while loop tests lookahead
	/// first, so a bare TOUCH is accepted with no partitions.
	/// </summary>
	[RuleVersion(0)]
	public AlterStatementSuffixTouchContext alterStatementSuffixTouch() {
		AlterStatementSuffixTouchContext _localctx = new AlterStatementSuffixTouchContext(Context, State);
		EnterRule(_localctx, 112, RULE_alterStatementSuffixTouch);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1294;
			Match(TOUCH);
			State = 1298;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			while (_la==PARTITION) {
				{
				{
				State = 1295;
				partitionSpec();
				}
				}
				State = 1300;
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
	/// Parses ARCHIVE and then zero or more partitionSpec, with the same zero-or-more loop as
	/// TOUCH.
	/// </summary>
	[RuleVersion(0)]
	public AlterStatementSuffixArchiveContext alterStatementSuffixArchive() {
		AlterStatementSuffixArchiveContext _localctx = new AlterStatementSuffixArchiveContext(Context, State);
		EnterRule(_localctx, 114, RULE_alterStatementSuffixArchive);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1301;
			Match(ARCHIVE);
			State = 1305;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			while (_la==PARTITION) {
				{
				{
				State = 1302;
				partitionSpec();
				}
				}
				State = 1307;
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
	/// Parses UNARCHIVE and then zero or more partitionSpec. It mirrors the ARCHIVE rule but builds
	/// its own context type.
	/// </summary>
	[RuleVersion(0)]
	public AlterStatementSuffixUnArchiveContext alterStatementSuffixUnArchive() {
		AlterStatementSuffixUnArchiveContext _localctx = new AlterStatementSuffixUnArchiveContext(Context, State);
		EnterRule(_localctx, 116, RULE_alterStatementSuffixUnArchive);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1308;
			Match(UNARCHIVE);
			State = 1312;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			while (_la==PARTITION) {
				{
				{
				State = 1309;
				partitionSpec();
				}
				}
				State = 1314;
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
	/// Parses LOCATION and then a string literal. The add-partitions element calls it only after
	/// seeing LOCATION, so the first Match there normally succeeds.
	/// </summary>
	[RuleVersion(0)]
	public PartitionLocationContext partitionLocation() {
		PartitionLocationContext _localctx = new PartitionLocationContext(Context, State);
		EnterRule(_localctx, 118, RULE_partitionLocation);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1315;
			Match(LOCATION);
			State = 1316;
			Match(StringLiteral);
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
	/// Parses DROP [IF EXISTS] spec {, spec} [IGNORE] [FOR ...]. Example: DROP IF EXISTS PARTITION
	/// (a), PARTITION (b) IGNORE calls ifExists, then the first dropPartitionSpec, loops once on
	/// the comma, then matches IGNORE; the next token is not FOR, so replicationClause is skipped.
	/// Unlike ADD, commas are required between specs.
	/// </summary>
	[RuleVersion(0)]
	public AlterStatementSuffixDropPartitionsContext alterStatementSuffixDropPartitions() {
		AlterStatementSuffixDropPartitionsContext _localctx = new AlterStatementSuffixDropPartitionsContext(Context, State);
		EnterRule(_localctx, 120, RULE_alterStatementSuffixDropPartitions);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1318;
			Match(DROP);
			State = 1320;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==IF) {
				{
				State = 1319;
				ifExists();
				}
			}

			State = 1322;
			dropPartitionSpec();
			State = 1327;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			while (_la==COMMA) {
				{
				{
				State = 1323;
				Match(COMMA);
				State = 1324;
				dropPartitionSpec();
				}
				}
				State = 1329;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
			}
			// The trailing options are tested in a fixed order, so IGNORE written after the FOR
			// clause is not taken by this rule.
			State = 1331;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==IGNORE) {
				{
				State = 1330;
				Match(IGNORE);
				}
			}

			State = 1334;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==FOR) {
				{
				State = 1333;
				replicationClause();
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
	/// Chooses between a SET form and an UNSET form. EnterOuterAlt records which alternative was
	/// taken, 1 or 2, on the context. Only the UNSET form accepts an optional IF before the
	/// properties.
	/// </summary>
	[RuleVersion(0)]
	public AlterStatementSuffixPropertiesContext alterStatementSuffixProperties() {
		AlterStatementSuffixPropertiesContext _localctx = new AlterStatementSuffixPropertiesContext(Context, State);
		EnterRule(_localctx, 122, RULE_alterStatementSuffixProperties);
		int _la;
		try {
			State = 1345;
			ErrorHandler.Sync(this);
			// A single-token switch is enough because the two alternatives begin with different
			// tokens.
			switch (TokenStream.LA(1)) {
			case SET:
				EnterOuterAlt(_localctx, 1);
				{
				State = 1336;
				Match(SET);
				State = 1337;
				Match(OK);
				State = 1338;
				tableProperties();
				}
				break;
			case UNSET:
				EnterOuterAlt(_localctx, 2);
				{
				State = 1339;
				Match(UNSET);
				State = 1340;
				Match(OK);
				State = 1342;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==IF) {
					{
					State = 1341;
					ifExists();
					}
				}

				State = 1344;
				tableProperties();
				}
				break;
			default:
				// Any other token means neither form can start here. The exception is caught by
				// this method's own handler, so it is reported and recovered like a mismatch.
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

	/// <summary>
	/// Has the same shape as the table SET/UNSET rule but returns its own context type, so
	/// consumers can tell a view suffix from a table suffix.
	/// </summary>
	[RuleVersion(0)]
	public AlterViewSuffixPropertiesContext alterViewSuffixProperties() {
		AlterViewSuffixPropertiesContext _localctx = new AlterViewSuffixPropertiesContext(Context, State);
		EnterRule(_localctx, 124, RULE_alterViewSuffixProperties);
		int _la;
		try {
			State = 1356;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case SET:
				EnterOuterAlt(_localctx, 1);
				{
				State = 1347;
				Match(SET);
				State = 1348;
				Match(OK);
				State = 1349;
				tableProperties();
				}
				break;
			case UNSET:
				EnterOuterAlt(_localctx, 2);
				{
				State = 1350;
				Match(UNSET);
				State = 1351;
				Match(OK);
				State = 1353;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==IF) {
					{
					State = 1352;
					ifExists();
					}
				}

				State = 1355;
				tableProperties();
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

	/// <summary>
	/// Has a single outer alternative with an inner choice. ENABLE leads to rewriteEnabled and
	/// DISABLE to rewriteDisabled, and any other token throws NoViableAltException into the local
	/// handler.
	/// </summary>
	[RuleVersion(0)]
	public AlterMaterializedViewSuffixRewriteContext alterMaterializedViewSuffixRewrite() {
		AlterMaterializedViewSuffixRewriteContext _localctx = new AlterMaterializedViewSuffixRewriteContext(Context, State);
		EnterRule(_localctx, 126, RULE_alterMaterializedViewSuffixRewrite);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1360;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case ENABLE:
				{
				State = 1358;
				rewriteEnabled();
				}
				break;
			case DISABLE:
				{
				State = 1359;
				rewriteDisabled();
				}
				break;
			default:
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

	/// <summary>
	/// Consumes exactly one Identifier token and nothing else.
	/// </summary>
	[RuleVersion(0)]
	public AlterMaterializedViewSuffixRebuildContext alterMaterializedViewSuffixRebuild() {
		AlterMaterializedViewSuffixRebuildContext _localctx = new AlterMaterializedViewSuffixRebuildContext(Context, State);
		EnterRule(_localctx, 128, RULE_alterMaterializedViewSuffixRebuild);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1362;
			Match(Identifier);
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
	/// Both alternatives begin with SET, so one token of lookahead cannot decide. AdaptivePredict
	/// for decision 92 looks past SET to KW_SERDE or KW_SERDEPROPERTIES. It raises
	/// NoViableAltException itself when neither fits, so only 1 or 2 reach this switch.
	/// </summary>
	[RuleVersion(0)]
	public AlterStatementSuffixSerdePropertiesContext alterStatementSuffixSerdeProperties() {
		AlterStatementSuffixSerdePropertiesContext _localctx = new AlterStatementSuffixSerdePropertiesContext(Context, State);
		EnterRule(_localctx, 130, RULE_alterStatementSuffixSerdeProperties);
		int _la;
		try {
			State = 1375;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,92,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 1364;
				Match(SET);
				State = 1365;
				Match(KW_SERDE);
				State = 1366;
				Match(StringLiteral);
				State = 1370;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// The WITH SERDEPROPERTIES part is optional and is allowed only after the SERDE
				// string literal.
				if (_la==WITH) {
					{
					State = 1367;
					Match(WITH);
					State = 1368;
					Match(KW_SERDEPROPERTIES);
					State = 1369;
					tableProperties();
					}
				}

				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 1372;
				Match(SET);
				State = 1373;
				Match(KW_SERDEPROPERTIES);
				State = 1374;
				tableProperties();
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
	/// Parses identifier ON tableName, an optional partitionSpec taken only when the next token is
	/// PARTITION, and then a final Identifier token.
	/// </summary>
	[RuleVersion(0)]
	public AlterIndexStatementSuffixContext alterIndexStatementSuffix() {
		AlterIndexStatementSuffixContext _localctx = new AlterIndexStatementSuffixContext(Context, State);
		EnterRule(_localctx, 132, RULE_alterIndexStatementSuffix);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1377;
			identifier();
			State = 1378;
			Match(ON);
			State = 1379;
			tableName();
			State = 1381;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==PARTITION) {
				{
				State = 1380;
				partitionSpec();
				}
			}

			State = 1383;
			Match(Identifier);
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
	/// Parses SET FILEFORMAT followed by fileFormat, all in sequence with no optional parts.
	/// </summary>
	[RuleVersion(0)]
	public AlterStatementSuffixFileFormatContext alterStatementSuffixFileFormat() {
		AlterStatementSuffixFileFormatContext _localctx = new AlterStatementSuffixFileFormatContext(Context, State);
		EnterRule(_localctx, 134, RULE_alterStatementSuffixFileFormat);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1385;
			Match(SET);
			State = 1386;
			Match(FILEFORMAT);
			State = 1387;
			fileFormat();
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
	/// Three alternatives. The first two both begin with NOT, so AdaptivePredict for decision 94
	/// needs the following token, CLUSTERED or SORTED, to choose. Input that begins tableBuckets
	/// selects the third.
	/// </summary>
	[RuleVersion(0)]
	public AlterStatementSuffixClusterbySortbyContext alterStatementSuffixClusterbySortby() {
		AlterStatementSuffixClusterbySortbyContext _localctx = new AlterStatementSuffixClusterbySortbyContext(Context, State);
		EnterRule(_localctx, 136, RULE_alterStatementSuffixClusterbySortby);
		try {
			State = 1394;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,94,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 1389;
				Match(NOT);
				State = 1390;
				Match(CLUSTERED);
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 1391;
				Match(NOT);
				State = 1392;
				Match(SORTED);
				}
				break;
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 1393;
				tableBuckets();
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
	/// Parses SET SKEWED LOCATION followed by a parenthesized list of value-to-location pairs.
	/// </summary>
	[RuleVersion(0)]
	public AlterTblPartitionStatementSuffixSkewedLocationContext alterTblPartitionStatementSuffixSkewedLocation() {
		AlterTblPartitionStatementSuffixSkewedLocationContext _localctx = new AlterTblPartitionStatementSuffixSkewedLocationContext(Context, State);
		EnterRule(_localctx, 138, RULE_alterTblPartitionStatementSuffixSkewedLocation);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1396;
			Match(SET);
			State = 1397;
			Match(SKEWED);
			State = 1398;
			Match(LOCATION);
			State = 1399;
			skewedLocations();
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
	/// Parses the parentheses around the skewed location list. The list rule must consume
	/// everything up to RPAREN, or the closing Match fails.
	/// </summary>
	[RuleVersion(0)]
	public SkewedLocationsContext skewedLocations() {
		SkewedLocationsContext _localctx = new SkewedLocationsContext(Context, State);
		EnterRule(_localctx, 140, RULE_skewedLocations);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1401;
			Match(LPAREN);
			State = 1402;
			skewedLocationsList();
			State = 1403;
			Match(RPAREN);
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
	/// Parses one or more skewedLocationMap entries separated by commas. A trailing comma makes the
	/// loop call skewedLocationMap again, which then fails on the closing parenthesis.
	/// </summary>
	[RuleVersion(0)]
	public SkewedLocationsListContext skewedLocationsList() {
		SkewedLocationsListContext _localctx = new SkewedLocationsListContext(Context, State);
		EnterRule(_localctx, 142, RULE_skewedLocationsList);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1405;
			skewedLocationMap();
			State = 1410;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			while (_la==COMMA) {
				{
				{
				State = 1406;
				Match(COMMA);
				State = 1407;
				skewedLocationMap();
				}
				}
				State = 1412;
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
	/// Parses one pair: a skewed value element, EQUAL, then the location as a string literal.
	/// </summary>
	[RuleVersion(0)]
	public SkewedLocationMapContext skewedLocationMap() {
		SkewedLocationMapContext _localctx = new SkewedLocationMapContext(Context, State);
		EnterRule(_localctx, 144, RULE_skewedLocationMap);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1413;
			skewedValueLocationElement();
			State = 1414;
			Match(EQUAL);
			State = 1415;
			Match(StringLiteral);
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
	/// Parses SET LOCATION followed by a string literal. Unlike partitionLocation, it requires the
	/// leading SET.
	/// </summary>
	[RuleVersion(0)]
	public AlterStatementSuffixLocationContext alterStatementSuffixLocation() {
		AlterStatementSuffixLocationContext _localctx = new AlterStatementSuffixLocationContext(Context, State);
		EnterRule(_localctx, 146, RULE_alterStatementSuffixLocation);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1417;
			Match(SET);
			State = 1418;
			Match(LOCATION);
			State = 1419;
			Match(StringLiteral);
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
	/// Chooses between tableSkewed, NOT SKEWED, and NOT followed by storedAsDirs. The last two
	/// share NOT, so AdaptivePredict for decision 96 looks further ahead to decide.
	/// </summary>
	[RuleVersion(0)]
	public AlterStatementSuffixSkewedbyContext alterStatementSuffixSkewedby() {
		AlterStatementSuffixSkewedbyContext _localctx = new AlterStatementSuffixSkewedbyContext(Context, State);
		EnterRule(_localctx, 148, RULE_alterStatementSuffixSkewedby);
		try {
			State = 1426;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,96,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 1421;
				tableSkewed();
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 1422;
				Match(NOT);
				State = 1423;
				Match(SKEWED);
				}
				break;
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 1424;
				Match(NOT);
				State = 1425;
				storedAsDirs();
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
	/// Parses EXCHANGE partitionSpec WITH TABLE tableName strictly in order. A missing WITH or
	/// TABLE fails at that Match.
	/// </summary>
	[RuleVersion(0)]
	public AlterStatementSuffixExchangePartitionContext alterStatementSuffixExchangePartition() {
		AlterStatementSuffixExchangePartitionContext _localctx = new AlterStatementSuffixExchangePartitionContext(Context, State);
		EnterRule(_localctx, 150, RULE_alterStatementSuffixExchangePartition);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1428;
			Match(EXCHANGE);
			State = 1429;
			partitionSpec();
			State = 1430;
			Match(WITH);
			State = 1431;
			Match(TABLE);
			State = 1432;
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
	/// Parses RENAME TO followed by the new partitionSpec.
	/// </summary>
	[RuleVersion(0)]
	public AlterStatementSuffixRenamePartContext alterStatementSuffixRenamePart() {
		AlterStatementSuffixRenamePartContext _localctx = new AlterStatementSuffixRenamePartContext(Context, State);
		EnterRule(_localctx, 152, RULE_alterStatementSuffixRenamePart);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1434;
			Match(RENAME);
			State = 1435;
			Match(TO);
			State = 1436;
			partitionSpec();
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
	/// Parses UPDATE STATISTICS FOR [COLUMN] identifier SET tableProperties [WHERE string].
	/// Example: UPDATE STATISTICS FOR c SET (...) has no COLUMN, so the first optional is skipped.
	/// It has nothing after the properties, so the WHERE branch is skipped too.
	/// </summary>
	[RuleVersion(0)]
	public AlterStatementSuffixStatsPartContext alterStatementSuffixStatsPart() {
		AlterStatementSuffixStatsPartContext _localctx = new AlterStatementSuffixStatsPartContext(Context, State);
		EnterRule(_localctx, 154, RULE_alterStatementSuffixStatsPart);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 1438;
			Match(UPDATE);
			State = 1439;
			Match(STATISTICS);
			State = 1440;
			Match(FOR);
			State = 1442;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==COLUMN) {
				{
				State = 1441;
				Match(COLUMN);
				}
			}

			State = 1444;
			identifier();
			State = 1445;
			Match(SET);
			State = 1446;
			tableProperties();
			State = 1449;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==WHERE) {
				{
				State = 1447;
				Match(WHERE);
				State = 1448;
				Match(StringLiteral);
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
}
