-- H0710ASK 棚卸差異表: tables and the reference rows the program needs
CREATE TABLE SYSTM (KAISYA integer PRIMARY KEY, HAJIME integer NOT NULL DEFAULT 0, SIME integer NOT NULL DEFAULT 0,
    NM varchar(60) NOT NULL DEFAULT '', ADDR1 varchar(60) NOT NULL DEFAULT '', ADDR2 varchar(60) NOT NULL DEFAULT '', TEL varchar(20) NOT NULL DEFAULT '');
CREATE TABLE SNAME (KAISYA integer NOT NULL, MAIN integer NOT NULL, SUB bigint NOT NULL, NM varchar(60) NOT NULL DEFAULT '',
    VALUE1 numeric(15,3) NOT NULL DEFAULT 0, PRIMARY KEY (KAISYA, MAIN, SUB));
CREATE TABLE MSG (MSG_NO integer PRIMARY KEY, MSG_1 varchar(200) NOT NULL);
CREATE TABLE TENPO (KAISYA integer NOT NULL, TENPO integer NOT NULL, NM varchar(60) NOT NULL DEFAULT '', PRIMARY KEY (KAISYA, TENPO));
CREATE TABLE BUMON (KAISYA integer NOT NULL, BUMON integer NOT NULL, NM varchar(60) NOT NULL DEFAULT '', ZKUBN integer NOT NULL DEFAULT 0,
    PRIMARY KEY (KAISYA, BUMON));
CREATE TABLE TANTO (KAISYA integer NOT NULL, TANTO bigint NOT NULL, NM varchar(60) NOT NULL DEFAULT '', PRIMARY KEY (KAISYA, TANTO));
CREATE TABLE SIIRE (KAISYA integer NOT NULL, SIIRE integer NOT NULL, NM varchar(60) NOT NULL DEFAULT '', PRIMARY KEY (KAISYA, SIIRE));
CREATE TABLE MAKER (KAISYA integer NOT NULL, MAKER integer NOT NULL, NM varchar(60) NOT NULL DEFAULT '', PRIMARY KEY (KAISYA, MAKER));
CREATE TABLE SYOHN (KAISYA integer NOT NULL, TENPO integer NOT NULL DEFAULT 0, CD bigint NOT NULL, NM varchar(60) NOT NULL DEFAULT '',
    UKIN numeric(15,2) NOT NULL DEFAULT 0, DKIN numeric(15,2) NOT NULL DEFAULT 0, ITAK integer NOT NULL DEFAULT 0,
    BUMON integer NOT NULL DEFAULT 0, DAIBUN integer NOT NULL DEFAULT 0, BUNRUI integer NOT NULL DEFAULT 0,
    SIIRE integer NOT NULL DEFAULT 0, MAKER integer NOT NULL DEFAULT 0, CLASS integer NOT NULL DEFAULT 0,
    TANABAN integer NOT NULL DEFAULT 0, SSDATE integer NOT NULL DEFAULT 0, KISETU integer NOT NULL DEFAULT 0,
    HINBAN varchar(15) NOT NULL DEFAULT '', COLONO integer NOT NULL DEFAULT 0, SIZENO integer NOT NULL DEFAULT 0,
    COLOR varchar(30) NOT NULL DEFAULT '', SSIZE varchar(30) NOT NULL DEFAULT '', PRIMARY KEY (KAISYA, TENPO, CD));
-- stock movements; SYUBETU 1 仕入, 7 仕入返品 (negative), 8 仕入値引, 9 移動入, 10 移動出 (negative), 11 売上, 12 売上返品 (positive)
CREATE TABLE MEISAI (KAISYA integer NOT NULL, TENPO integer NOT NULL, SYOHN bigint NOT NULL, DENDATE integer NOT NULL,
    SYUBETU integer NOT NULL, KOSU numeric(15,3) NOT NULL DEFAULT 0, DKEI numeric(15,2) NOT NULL DEFAULT 0,
    TANTO bigint NOT NULL DEFAULT 0, TANMATU integer NOT NULL DEFAULT 0);
CREATE INDEX MEISAI_IX ON MEISAI (KAISYA, TENPO, SYOHN, DENDATE);
-- stock-take counts
CREATE TABLE TANA (KAISYA integer NOT NULL, TENPO integer NOT NULL, SYOHN bigint NOT NULL, TANA_DATE integer NOT NULL,
    TANA integer NOT NULL DEFAULT 0, KOSU numeric(15,3) NOT NULL DEFAULT 0, TANMATU integer NOT NULL DEFAULT 0, TANTO bigint NOT NULL DEFAULT 0);
CREATE INDEX TANA_IX ON TANA (KAISYA, TENPO, SYOHN, TANA_DATE);
-- result of each stock-take update: book (TY) and counted (TA) stock on that date
CREATE TABLE TANA_KOSIN (KAISYA integer NOT NULL, TENPO integer NOT NULL, SYOHN bigint NOT NULL, TANA_DATE integer NOT NULL,
    TY_KOSU numeric(15,3) NOT NULL DEFAULT 0, TY_DKEI numeric(15,2) NOT NULL DEFAULT 0,
    TA_KOSU numeric(15,3) NOT NULL DEFAULT 0, TA_DKEI numeric(15,2) NOT NULL DEFAULT 0, PRIMARY KEY (KAISYA, TENPO, SYOHN, TANA_DATE));

INSERT INTO SYSTM (KAISYA, HAJIME, SIME, NM, ADDR1, ADDR2, TEL) VALUES (1, 4, 31, '株式会社サンプル商事', '東京都千代田区', '1-1-1', '03-0000-0000');

INSERT INTO SNAME (KAISYA, MAIN, SUB, NM, VALUE1) VALUES
 (1, 999, 11, '棚卸Type', 0), (1, 999, 12, '棚卸補正', 0), (1, 999, 28, '小数桁調合', 0), (1, 999, 30, '棚卸エラーリスト印刷', 0),
 (1, 999, 34, '数量小数桁', 0), (1, 999, 40, '商品自店ロック', 0), (1, 999, 49, 'カラー名称', 0), (1, 999, 50, 'サイズ名称', 0),
 (1, 999, 52, '品番管理', 0);

INSERT INTO MSG (MSG_NO, MSG_1) VALUES
 (15, '該当するデータがありません。'),
 (17, '項目の条件にエラーがあります。'),
 (20, '書出しでエラーが発生しました。'),
 (21, '処理を中止しました。'),
 (22, 'ＰＤＦの出力先フォルダが正しくありません。'),
 (23, 'ＣＳＶの出力先フォルダが正しくありません。'),
 (24, '印刷中です。'),
 (25, '印刷が完了しました。'),
 (26, 'ＣＳＶ書出し中です。'),
 (27, 'ＣＳＶ書出しが完了しました。'),
 (28, 'ＰＤＦ出力中です。'),
 (29, 'ＰＤＦ出力が完了しました。'),
 (37, 'データ取得中です。'),
 (90, '画面定義ファイルの読込みでエラーが発生しました。');
