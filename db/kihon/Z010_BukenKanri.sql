-- 基本情報DB: 共通オプション (マスタDBの物理名など)
DELIMITER //

CREATE PROCEDURE ReadComOptionList()
BEGIN
    SELECT * FROM MST_COM_OPTION;
END //

DELIMITER ;
