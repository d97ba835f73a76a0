-- 物件DB: UdtShotInf
CREATE TABLE SHOT (
    SHOT_NO INT
);
