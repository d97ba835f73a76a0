-- 物件DB: K-Collection UdtInsatsuJun
CREATE TABLE INSATSU_JUN (
    NARABI_JUN INT
);
