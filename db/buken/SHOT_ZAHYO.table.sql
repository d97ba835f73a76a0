-- 物件DB: UdtShotZahyoInf
CREATE TABLE SHOT_ZAHYO (
    SHOT_NO INT
);
