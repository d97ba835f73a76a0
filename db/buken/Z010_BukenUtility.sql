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
