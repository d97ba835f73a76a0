-- 物件DB: UdtShotKonkyoInf
CREATE TABLE SHOT_KONKYO (
    SHOT_NO INT
);
