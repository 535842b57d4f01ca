-- QC1 quality-check voucher: domains, tables and views.
CREATE DOMAIN ud_stt_rec AS varchar(13) DEFAULT '';
CREATE DOMAIN ud_ma AS varchar(32) DEFAULT '';
CREATE DOMAIN ud_ma_ct AS varchar(3) DEFAULT '';
CREATE DOMAIN ud_smallint AS smallint DEFAULT 0;
CREATE DOMAIN ud_ngay AS date;
CREATE DOMAIN ud_so_ct AS varchar(12) DEFAULT '';
CREATE DOMAIN ud_ten AS varchar(128) DEFAULT '';
CREATE DOMAIN ud_char128 AS varchar(128) DEFAULT '';
CREATE DOMAIN ud_ma_nt AS varchar(3) DEFAULT '';
CREATE DOMAIN ud_float AS numeric(18,4) DEFAULT 0;
CREATE DOMAIN ud_time AS timestamp;
CREATE DOMAIN ud_status AS varchar(1) DEFAULT '';

CREATE TABLE phqc (stt_rec ud_stt_rec PRIMARY KEY, ma_ct ud_ma_ct, ma_dvcs ud_ma, ma_gd int DEFAULT 0,
  ngay_ct ud_ngay, ngay_lct ud_ngay, so_ct ud_so_ct, ma_kh ud_ma, ten_kh ud_ten, dia_chi ud_char128,
  dien_giai ud_char128, ma_bp ud_ma, ma_nt ud_ma_nt, ty_gia ud_float DEFAULT 1, t_so_luong ud_float,
  t_so_luong_hong ud_float, ty_le_hong ud_float, status ud_status, user_id0 int DEFAULT 0);
CREATE TABLE ctqc (stt_rec ud_stt_rec, ln int, ma_vt ud_ma, dvt ud_ma, he_so ud_float DEFAULT 1, ma_kho ud_ma,
  ma_vv ud_ma, ma_lo ud_ma, loai_vt_xuat ud_ma, muc_dich_sd ud_char128, po_khsx ud_ma, dau_tuan ud_ma,
  stt_rec_dh ud_stt_rec NOT NULL, so_dh ud_so_ct NOT NULL, ln_dh int NOT NULL DEFAULT 0,
  stt_rec_pnd ud_stt_rec NOT NULL, so_ct_pnd ud_so_ct NOT NULL, ln_pnd int NOT NULL DEFAULT 0,
  stt_rec_pxa ud_stt_rec NOT NULL, so_ct_pxa ud_so_ct NOT NULL, ln_pxa int NOT NULL DEFAULT 0,
  stt_rec_pxe ud_stt_rec NOT NULL, so_ct_pxe ud_so_ct NOT NULL, ln_pxe int NOT NULL DEFAULT 0,
  stt_rec_pr1 ud_stt_rec NOT NULL, so_ct_pr1 ud_so_ct NOT NULL, ln_pr1 int NOT NULL DEFAULT 0,
  so_luong ud_float, so_luong_nhap ud_float, so_luong_nhap1 ud_float, so_luong_qc ud_float, so_luong_qc1 ud_float,
  so_luong_qc2 ud_float, so_luong_hong ud_float, ty_le_hong ud_float, sl_nhap ud_float, sl_tra ud_float,
  ket_qua_qc ud_status, ma_loi ud_ma, ma_nv ud_ma, pass ud_float, PRIMARY KEY (stt_rec, ln));
CREATE TABLE ctloqc1 (stt_rec ud_stt_rec, ln_item int, ln int, nxt ud_smallint, ma_kho ud_ma, ma_vt ud_ma,
  po_khsx ud_ma, dau_tuan ud_ma, ma_lo ud_ma, ma_vi_tri ud_ma, dvt ud_ma, he_so ud_float DEFAULT 1,
  so_luong ud_float, gia_nt ud_float, gia ud_float, tien_nt ud_float, tien ud_float, ma_kh ud_ma,
  ngay_nhap ud_ngay, ngay_bdsd ud_ngay, ngay_sx ud_ngay, ngay_hhsd ud_ngay, ket_qua_qc ud_status,
  sl_ok ud_float, sl_ng ud_float, sl_nhap ud_float, sl_tra ud_float, PRIMARY KEY (stt_rec, ln_item, ln));
CREATE TABLE ctlo (stt_rec ud_stt_rec, ln_item int, ln int, ma_ct ud_ma_ct, ma_kho ud_ma, ma_vt ud_ma,
  po_khsx ud_ma, dau_tuan ud_ma, ma_lo ud_ma, ma_vi_tri ud_ma, dvt ud_ma, he_so ud_float DEFAULT 1,
  so_luong ud_float, gia_nt ud_float, gia ud_float, tien_nt ud_float, tien ud_float, ngay_sx ud_ngay,
  ngay_hhsd ud_ngay, PRIMARY KEY (stt_rec, ln_item, ln));

CREATE TABLE dmvt (ma_vt ud_ma PRIMARY KEY, ten_vt ud_ten, ten_vt2 ud_ten, dvt ud_ma, gia_ton ud_smallint,
  sua_tk_vt ud_smallint, weight ud_float, volume ud_float, lo_yn ud_smallint, qc_yn ud_smallint, status ud_status DEFAULT '1');
CREATE TABLE dmqddvt (ma_vt ud_ma, dvt ud_ma, he_so ud_float DEFAULT 1, PRIMARY KEY (ma_vt, dvt));
CREATE TABLE dmlo (ma_vt ud_ma, ma_lo ud_ma, ten_lo ud_ten, ten_lo2 ud_ten, ngay_sx ud_ngay, ngay_hhsd ud_ngay,
  status ud_status DEFAULT '1', PRIMARY KEY (ma_vt, ma_lo));
CREATE TABLE dmkho (ma_kho ud_ma PRIMARY KEY, ten_kho ud_ten, ten_kho2 ud_ten, ma_dvcs ud_ma, status ud_status DEFAULT '1');
CREATE VIEW dmkho2 AS SELECT ma_kho, ten_kho, ten_kho2, status FROM dmkho;
CREATE TABLE dmloi (ma_loi ud_ma PRIMARY KEY, ten_loi ud_ten, ten_loi2 ud_ten, status ud_status DEFAULT '1');
CREATE TABLE dmkh (ma_kh ud_ma PRIMARY KEY, ten_kh ud_ten, ten_kh2 ud_ten, dia_chi ud_char128,
  cc_yn ud_smallint, nv_yn ud_smallint, status ud_status DEFAULT '1');
CREATE TABLE dmbp (ma_bp ud_ma PRIMARY KEY, ten_bp ud_ten, ten_bp2 ud_ten, status ud_status DEFAULT '1');
CREATE TABLE dmmagd (ma_ct ud_ma_ct, ma_gd int, ten_gd ud_ten, ten_gd2 ud_ten, status ud_status DEFAULT '1', PRIMARY KEY (ma_ct, ma_gd));
CREATE VIEW dmgd AS SELECT ma_ct, ma_gd::varchar AS ma_gd, ten_gd, ten_gd2, status FROM dmmagd;
CREATE TABLE dmdvcs (ma_dvcs ud_ma PRIMARY KEY, ten_dvcs ud_ten, ten_dvcs2 ud_ten, status ud_status DEFAULT '1');

CREATE TABLE ph94 (stt_rec ud_stt_rec PRIMARY KEY, ma_ct ud_ma_ct, so_ct ud_so_ct, ngay_ct ud_ngay, ma_dvcs ud_ma,
  ma_kh ud_ma, ten_kh ud_ten, dia_chi ud_char128, ma_bp ud_ma, dien_giai ud_char128, qc_yn ud_smallint, status ud_status);
CREATE TABLE ct94 (stt_rec ud_stt_rec, ln int, ma_vt ud_ma, dvt ud_ma, ma_kho ud_ma, ma_vv ud_ma, loai_vt_xuat ud_ma,
  so_luong ud_float, sl_duyet ud_float, PRIMARY KEY (stt_rec, ln));
CREATE TABLE ph74 (stt_rec ud_stt_rec PRIMARY KEY, ma_ct ud_ma_ct, so_ct ud_so_ct, ngay_ct ud_ngay, ma_dvcs ud_ma,
  ma_kh ud_ma, ten_kh ud_ten, dia_chi ud_char128, ma_bp ud_ma, dien_giai ud_char128, ma_gd int DEFAULT 0, status ud_status);
CREATE TABLE ct74 (stt_rec ud_stt_rec, ln int, ma_kh ud_ma, ma_vt ud_ma, dvt ud_ma, ma_kho ud_ma, ma_vv ud_ma,
  loai_vt_xuat ud_ma, po_khsx ud_ma, dau_tuan ud_ma, so_luong ud_float, stt_rec_qc1 ud_stt_rec, PRIMARY KEY (stt_rec, ln));
CREATE TABLE ph77 (stt_rec ud_stt_rec PRIMARY KEY, ma_ct ud_ma_ct, so_ct ud_so_ct, ngay_ct ud_ngay, ma_dvcs ud_ma,
  ma_kh ud_ma, ten_kh ud_ten, dia_chi ud_char128, ma_bp ud_ma, dien_giai ud_char128, status ud_status);
CREATE TABLE ct77 (stt_rec ud_stt_rec, ln int, ma_vt ud_ma, dvt ud_ma, he_so ud_float DEFAULT 1, ma_kho ud_ma, ma_vv ud_ma,
  ma_lo ud_ma, muc_dich_sd ud_char128, loai_vt_xuat ud_ma, po_khsx ud_ma, dau_tuan ud_ma, stt_rec_dh ud_stt_rec,
  so_dh ud_so_ct, ln_dh int DEFAULT 0, so_luong ud_float, so_luong1 ud_float, PRIMARY KEY (stt_rec, ln));
CREATE TABLE ph84 (stt_rec ud_stt_rec PRIMARY KEY, ma_ct ud_ma_ct, so_ct ud_so_ct, ngay_ct ud_ngay, ma_dvcs ud_ma,
  ma_kh ud_ma, dien_giai ud_char128, status ud_status);
CREATE TABLE ct84 (stt_rec ud_stt_rec, ln int, ma_vt ud_ma, ma_vv ud_ma, ma_kho ud_ma, dvt ud_ma, so_luong ud_float,
  PRIMARY KEY (stt_rec, ln));
CREATE TABLE ph88 (stt_rec ud_stt_rec PRIMARY KEY, ma_ct ud_ma_ct, so_ct ud_so_ct, ngay_ct ud_ngay, ma_dvcs ud_ma,
  ma_kh ud_ma, ten_kh ud_ten, dia_chi ud_char128, ma_bp ud_ma, dien_giai ud_char128, ma_gd int DEFAULT 0,
  ha_kho_yn ud_smallint, status ud_status);
CREATE TABLE ct88 (stt_rec ud_stt_rec, ln int, ma_kh ud_ma, ma_vt ud_ma, dvt ud_ma, ma_kho ud_ma, ma_vv ud_ma,
  loai_vt_xuat ud_ma, so_luong ud_float, PRIMARY KEY (stt_rec, ln));
CREATE TABLE ph85 (stt_rec ud_stt_rec PRIMARY KEY, ma_ct ud_ma_ct, so_ct ud_so_ct, ngay_ct ud_ngay, ma_dvcs ud_ma, status ud_status);
CREATE TABLE ct85 (stt_rec ud_stt_rec, ln int, ma_vt ud_ma, so_luong ud_float, stt_rec_qc1 ud_stt_rec, PRIMARY KEY (stt_rec, ln));
CREATE TABLE ph67 (LIKE ph85 INCLUDING ALL);
CREATE TABLE ct67 (LIKE ct85 INCLUDING ALL);
CREATE TABLE ph71 (LIKE ph85 INCLUDING ALL);
CREATE TABLE ct71 (stt_rec ud_stt_rec, ln int, ma_vt ud_ma, so_luong ud_float, stt_rec_pr1 ud_stt_rec, ln_pr1 int DEFAULT 0,
  PRIMARY KEY (stt_rec, ln));

CREATE TABLE dmct (ma_ct ud_ma_ct PRIMARY KEY, ten_ct varchar, ten_ct2 varchar, m_phdbf varchar, m_ctdbf varchar,
  m_sl_ct0 int DEFAULT 0, m_ngay_ct int DEFAULT 0, tieu_de_ct varchar, tieu_de_ct2 varchar, so_lien int DEFAULT 1,
  so_ct varchar(12) DEFAULT '', m_status varchar(1) DEFAULT '', m_ma_gd int DEFAULT 0);
CREATE TABLE dmttct (ma_ct varchar, status varchar(1), statusname varchar, statusname2 varchar, PRIMARY KEY (ma_ct, status));
CREATE TABLE sysrpoptions (form varchar, form_id varchar, form_name varchar, form_name2 varchar, form_order int,
  PRIMARY KEY (form, form_id));
CREATE TABLE sysmessage (sysid varchar, msg_id varchar, msg_v varchar, msg_e varchar, PRIMARY KEY (sysid, msg_id));
CREATE TABLE options (name varchar PRIMARY KEY, val varchar DEFAULT '');
CREATE TABLE users (user_id int PRIMARY KEY, user_name varchar UNIQUE, password varchar, full_name varchar,
  is_admin smallint DEFAULT 0, ma_dvcs varchar, rights varchar DEFAULT '', branches varchar DEFAULT '');
CREATE TABLE sysgrid (grid_id varchar, col_name varchar, caption_v varchar, caption_e varchar, width int, format varchar,
  col_order int, visible smallint DEFAULT 1, editable smallint DEFAULT 0, PRIMARY KEY (grid_id, col_name));
CREATE TABLE sysmenu (sysid varchar, menu_order int, caption_v varchar, caption_e varchar, method_name varchar,
  shortcut varchar DEFAULT '', PRIMARY KEY (sysid, menu_order));
CREATE TABLE syslookup (table_name varchar PRIMARY KEY, key_col varchar, name_col varchar, name_col2 varchar,
  caption_v varchar, caption_e varchar);
CREATE TABLE reports (form varchar, rep_order int, rep_file varchar, rep_title_v varchar, rep_title_e varchar,
  PRIMARY KEY (form, rep_order));
CREATE TABLE reportvars (form varchar, var_name varchar, var_value varchar, PRIMARY KEY (form, var_name));
CREATE VIEW columns AS SELECT table_name::varchar AS table_name, column_name::varchar AS column_name,
  character_maximum_length::int AS length FROM information_schema.columns WHERE table_schema = 'public';
