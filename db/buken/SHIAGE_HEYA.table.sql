-- 物件DB: 仕上部屋 (UdtShiageHeyaInf)
CREATE TABLE SHIAGE_HEYA (
    HEYA_NM VARCHAR(255)
);
