-- 物件DB: UdtShotBimInf
CREATE TABLE SHOT_BIM (
    SHOT_NO INT
);
