-- 物件DB: コンパスオプション (UdtMstCompassOptionInf の行)
CREATE TABLE MST_COMPASS_OPTION (
    FILE_NM VARCHAR(255),
    SHUKEI_KBN INT
);
