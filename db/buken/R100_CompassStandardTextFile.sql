-- 物件DB: コンパスオプション (R100_CompassStandardTextFile)
DELIMITER //

CREATE PROCEDURE ReadCompassOptionList()
BEGIN
    SELECT * FROM MST_COMPASS_OPTION;
END //

-- コンパスオプションを一時表 UdtMstCompassOptionInf の行で置き換える
CREATE PROCEDURE WriteCompassOption()
BEGIN
    DELETE FROM MST_COMPASS_OPTION;
    INSERT INTO MST_COMPASS_OPTION (FILE_NM, SHUKEI_KBN) SELECT FILE_NM, SHUKEI_KBN FROM UdtMstCompassOptionInf;
END //

DELIMITER ;
