-- 物件DB: Ver9 形式への変換 (物件の圧縮)
DELIMITER //

-- この物件の表の行を、アタッチした Ver9 のひな型 F90_新規物件 の同名の表へ写す
CREATE PROCEDURE WriteConvertFNSS()
BEGIN
    DECLARE done INT DEFAULT 0;
    DECLARE t VARCHAR(64);
    DECLARE c CURSOR FOR SELECT s.TABLE_NAME FROM information_schema.TABLES s
        JOIN information_schema.TABLES v ON v.TABLE_SCHEMA = 'F90_新規物件' AND v.TABLE_NAME = s.TABLE_NAME
        WHERE s.TABLE_SCHEMA = DATABASE() AND s.TABLE_TYPE = 'BASE TABLE';
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET done = 1;
    OPEN c;
    copy_tables: LOOP
        FETCH c INTO t;
        IF done THEN LEAVE copy_tables; END IF;
        EXECUTE IMMEDIATE CONCAT('DELETE FROM `F90_新規物件`.`', t, '`');
        EXECUTE IMMEDIATE CONCAT('INSERT INTO `F90_新規物件`.`', t, '` SELECT * FROM `', t, '`');
    END LOOP;
    CLOSE c;
END //

DELIMITER ;

-- 物件DB: bcp による物件のエクスポート・インポート
DELIMITER //

-- 表ごとの bcp 出力クエリ (文字列の列の改行は REPLACE_MOJI に置き換える)
CREATE PROCEDURE CreateBcpExportQuery(IN REPLACE_MOJI VARCHAR(255))
BEGIN
    SET SESSION group_concat_max_len = 1000000;
    SELECT t.TABLE_NAME,
           CONCAT('SELECT ', GROUP_CONCAT(IF(c.DATA_TYPE IN ('char', 'varchar', 'tinytext', 'text', 'mediumtext', 'longtext'),
                      CONCAT('REPLACE(`', c.COLUMN_NAME, '`, CHAR(10), ', QUOTE(REPLACE_MOJI), ')'), CONCAT('`', c.COLUMN_NAME, '`'))
                  ORDER BY c.ORDINAL_POSITION SEPARATOR ', '), ' FROM `', t.TABLE_NAME, '`') AS QUERY
    FROM information_schema.TABLES t
    JOIN information_schema.COLUMNS c ON c.TABLE_SCHEMA = t.TABLE_SCHEMA AND c.TABLE_NAME = t.TABLE_NAME
    WHERE t.TABLE_SCHEMA = DATABASE() AND t.TABLE_TYPE = 'BASE TABLE'
    GROUP BY t.TABLE_NAME ORDER BY t.TABLE_NAME;
END //

-- 物件DBの表の名前
CREATE PROCEDURE ReadTableNames()
BEGIN
    SELECT TABLE_NAME AS MOJI FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE() AND TABLE_TYPE = 'BASE TABLE' ORDER BY TABLE_NAME;
END //

-- 一時表 UdtStringInf の名前の表を空にする
CREATE PROCEDURE DeleteTableDataForBcpImport()
BEGIN
    DECLARE done INT DEFAULT 0;
    DECLARE t VARCHAR(64);
    DECLARE c CURSOR FOR SELECT MOJI FROM UdtStringInf;
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET done = 1;
    OPEN c;
    delete_tables: LOOP
        FETCH c INTO t;
        IF done THEN LEAVE delete_tables; END IF;
        EXECUTE IMMEDIATE CONCAT('DELETE FROM `', t, '`');
    END LOOP;
    CLOSE c;
END //

-- 取り込んだ文字列の列の SEARCH_STRING を改行に戻す
CREATE PROCEDURE WriteTableDataForBcpImport(IN SEARCH_STRING VARCHAR(255))
BEGIN
    DECLARE done INT DEFAULT 0;
    DECLARE t, col VARCHAR(64);
    DECLARE c CURSOR FOR SELECT s.TABLE_NAME, s.COLUMN_NAME FROM information_schema.COLUMNS s
        JOIN information_schema.TABLES b ON b.TABLE_SCHEMA = s.TABLE_SCHEMA AND b.TABLE_NAME = s.TABLE_NAME AND b.TABLE_TYPE = 'BASE TABLE'
        WHERE s.TABLE_SCHEMA = DATABASE() AND s.DATA_TYPE IN ('char', 'varchar', 'tinytext', 'text', 'mediumtext', 'longtext');
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET done = 1;
    OPEN c;
    restore_columns: LOOP
        FETCH c INTO t, col;
        IF done THEN LEAVE restore_columns; END IF;
        EXECUTE IMMEDIATE CONCAT('UPDATE `', t, '` SET `', col, '` = REPLACE(`', col, '`, ?, CHAR(10))') USING SEARCH_STRING;
    END LOOP;
    CLOSE c;
END //

-- シーケンスの現在値 (最後に払い出した値)
CREATE PROCEDURE ReadSequenceInf()
BEGIN
    DECLARE done INT DEFAULT 0;
    DECLARE s VARCHAR(64);
    DECLARE c CURSOR FOR SELECT TABLE_NAME FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE() AND TABLE_TYPE = 'SEQUENCE';
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET done = 1;
    CREATE OR REPLACE TEMPORARY TABLE SEQUENCE_VALUES (SEQUENCE_NAME VARCHAR(64), CURRENT_VALUE BIGINT);
    OPEN c;
    read_sequences: LOOP
        FETCH c INTO s;
        IF done THEN LEAVE read_sequences; END IF;
        EXECUTE IMMEDIATE CONCAT('INSERT INTO SEQUENCE_VALUES SELECT ?, next_not_cached_value - increment FROM `', s, '`') USING s;
    END LOOP;
    CLOSE c;
    SELECT SEQUENCE_NAME, CURRENT_VALUE FROM SEQUENCE_VALUES;
    DROP TEMPORARY TABLE SEQUENCE_VALUES;
END //

-- 一時表 UdtSequenceInf のシーケンスを、次にその現在値の次を払い出すようにする (なければ作る)
CREATE PROCEDURE WriteSequenceInf()
BEGIN
    DECLARE done INT DEFAULT 0;
    DECLARE s VARCHAR(64);
    DECLARE v BIGINT;
    DECLARE c CURSOR FOR SELECT SEQUENCE_NAME, CURRENT_VALUE FROM UdtSequenceInf;
    DECLARE CONTINUE HANDLER FOR NOT FOUND SET done = 1;
    OPEN c;
    write_sequences: LOOP
        FETCH c INTO s, v;
        IF done THEN LEAVE write_sequences; END IF;
        EXECUTE IMMEDIATE CONCAT('CREATE SEQUENCE IF NOT EXISTS `', s, '`');
        EXECUTE IMMEDIATE CONCAT('DO SETVAL(`', s, '`, ', v, ')');   -- SETVAL takes no placeholder; v is a BIGINT
    END LOOP;
    CLOSE c;
END //

DELIMITER ;
