-- QC1 seed rows: voucher type, statuses, QC results, menus, lookups, grids, messages, options, admin user.
INSERT INTO dmct VALUES ('QC1', 'Phiếu kiểm tra chất lượng', 'Quality check voucher', 'phqc', 'ctqc', 30, 1,
  'PHIẾU KIỂM TRA CHẤT LƯỢNG', 'QUALITY CHECK VOUCHER', 1, '', '1', 1);
INSERT INTO dmttct VALUES ('QC1', '0', 'Lập chứng từ', 'Draft'), ('QC1', '1', 'Chờ duyệt', 'Awaiting approval'),
  ('QC1', '2', 'Đã duyệt', 'Approved');
INSERT INTO sysrpoptions VALUES ('QCTran', '0', 'Không đạt - trả lại', 'Rejected', 1), ('QCTran', '1', 'Đạt', 'Accepted', 2),
  ('QCTran', '2', 'Chờ xử lý', 'Pending', 3), ('QCTran', '3', 'Đạt một phần', 'Partly accepted', 4),
  ('QCTran', '4', 'Nhận có điều kiện', 'Accepted with conditions', 5);
INSERT INTO dmmagd VALUES ('QC1', 1, 'Kiểm tra hàng mua', 'Check goods from purchase'),
  ('QC1', 2, 'Kiểm tra hàng nhập', 'Check goods from receipt'), ('QC1', 3, 'Kiểm tra hàng xuất', 'Check goods from issue');
INSERT INTO dmdvcs VALUES ('CTY', 'Văn phòng công ty', 'Head office');
INSERT INTO users VALUES (1, 'admin', md5('admin'), 'Quản trị hệ thống', 1, 'CTY', 'new,edit,delete,print,read', 'CTY');
INSERT INTO options VALUES ('M_MA_NT0', 'VND'), ('m_process', 'Đang xử lý... / Processing...'),
  ('M_SURE_DELE', 'Có chắc chắn xóa chứng từ này không? / Delete this voucher?'),
  ('M_SURE_POST', 'Lỗi khi ghi sổ chứng từ. Chọn OK để quay lại sửa. / Posting failed. Press OK to go back and correct it.'),
  ('M_PO_KS', '');
INSERT INTO sysmessage VALUES
  ('QCTran', '000', 'Phiếu kiểm tra chất lượng', 'Quality check voucher'),
  ('QCTran', '100', 'Tìm kiếm phiếu kiểm tra chất lượng', 'Search quality check vouchers'),
  ('QCTran', '072', 'Chứng từ thuộc kỳ đã khóa sổ mua hàng, không thể sửa hoặc xóa!', 'The purchase period of this voucher is closed: it cannot be edited or deleted!'),
  ('QCTran', '508', 'Số lượng kiểm vượt quá số lượng của phiếu nhập mua!', 'The QC quantity exceeds the purchase receipt quantity!'),
  ('QCTran', '509', 'Chức năng này chỉ dùng cho loại phiếu 2 (kiểm tra hàng nhập)!', 'This function needs transaction type 2 (check goods from receipt)!'),
  ('QCTran', '511', 'Chức năng này chỉ dùng cho loại phiếu 3 (kiểm tra hàng xuất)!', 'This function needs transaction type 3 (check goods from issue)!'),
  ('QCTran', '001', 'Thông tin chung', 'General'), ('QCTran', '002', 'Bộ phận', 'Department'),
  ('QCTran', '003', 'Nhà cung cấp', 'Supplier'), ('QCTran', '004', 'Người giao hàng', 'Delivered by'),
  ('QCTran', '005', 'Địa chỉ', 'Address'), ('QCTran', '006', 'Diễn giải', 'Description'),
  ('QCTran', '007', 'Đơn vị', 'Branch'), ('QCTran', '008', 'Số chứng từ', 'Voucher no.'),
  ('QCTran', '009', 'Ngày lập chứng từ', 'Voucher date'), ('QCTran', '010', 'Ngày hạch toán', 'Posting date'),
  ('QCTran', '011', 'Tỷ giá', 'Exchange rate'), ('QCTran', '012', 'Trạng thái', 'Status'),
  ('QCTran', '013', 'Xử lý', 'Action'), ('QCTran', '014', 'Chi tiết', 'Details'),
  ('QCTran', '015', 'Tổng SL kiểm', 'Total checked'), ('QCTran', '016', 'Tổng SL hỏng', 'Total defective'),
  ('QCTran', '017', 'Tỷ lệ hỏng', 'Defect rate'), ('QCTran', '020', 'Loại phiếu', 'Transaction type'),
  ('QCTran', '021', 'Số phiếu xuất GC', 'Outsourcing issue no.'), ('QCTran', '022', 'Số phiếu nhập mua', 'Purchase receipt no.'),
  ('QCTran', '101', 'Điều kiện lọc', 'Filter'), ('QCTran', '102', 'Số chứng từ từ/đến', 'Voucher no. from/to'),
  ('QCTran', '103', 'Ngày chứng từ từ/đến', 'Voucher date from/to'), ('QCTran', '104', 'Mã vật tư', 'Item code'),
  ('QCTran', '105', 'Mã kho', 'Warehouse'), ('QCTran', '114', 'Lọc theo NSD (0/1)', 'Own vouchers only (0/1)'),
  ('QCTran', '115', 'Trạng thái', 'Status'), ('QCTran', '116', '&Nhận', '&OK'), ('QCTran', '117', '&Hủy', '&Cancel'),
  ('QCTran', '202', 'Số đơn hàng', 'Order no.'), ('QCTran', '510', 'Số phiếu nhập', 'Receipt no.'),
  ('QCTran', '512', 'Số phiếu xuất', 'Issue no.'),
  ('*', 'M24', 'Chi tiết lô', 'Lot details'), ('*', '017', 'Không tìm thấy dữ liệu!', 'No data found!'),
  ('QRTranPXA', '000', 'Phiếu xuất gia công', 'Outsourcing issues'),
  ('PNDTranQC1', '000', 'Phiếu nhập kho', 'Stock receipts'), ('PXETranQC1', '000', 'Phiếu xuất kho', 'Stock issues');
INSERT INTO sysmenu VALUES
  ('QCTran', 1, 'Lấy từ đơn mua hàng', 'Get from purchase order', 'RetrieveItemsFromSO1', ''),
  ('QCTran', 2, 'Lấy từ phiếu nhập', 'Get from stock receipt', 'RetrieveItemsFromPND', ''),
  ('QCTran', 3, 'Lấy từ phiếu xuất gia công', 'Get from outsourcing issue', 'RetrieveItemsFromPXA', ''),
  ('QCTran', 4, 'Lấy từ phiếu nhập mua', 'Get from purchase receipt', 'RetrieveItemsFromPO1', ''),
  ('QCTran', 5, 'Lấy từ phiếu xuất', 'Get from stock issue', 'RetrieveItemsFromPXE', '');
INSERT INTO syslookup VALUES
  ('dmvt', 'ma_vt', 'ten_vt', 'ten_vt2', 'Danh mục vật tư', 'Items'),
  ('dmkh', 'ma_kh', 'ten_kh', 'ten_kh2', 'Danh mục khách hàng, nhà cung cấp', 'Customers and suppliers'),
  ('dmbp', 'ma_bp', 'ten_bp', 'ten_bp2', 'Danh mục bộ phận', 'Departments'),
  ('dmkho', 'ma_kho', 'ten_kho', 'ten_kho2', 'Danh mục kho', 'Warehouses'),
  ('dmkho2', 'ma_kho', 'ten_kho', 'ten_kho2', 'Danh mục kho', 'Warehouses'),
  ('dmloi', 'ma_loi', 'ten_loi', 'ten_loi2', 'Danh mục lỗi', 'Defects'),
  ('dmlo', 'ma_lo', 'ten_lo', 'ten_lo2', 'Danh mục lô', 'Lots'),
  ('dmqddvt', 'dvt', 'dvt', 'dvt', 'Quy đổi đơn vị tính', 'Unit conversions'),
  ('dmgd', 'ma_gd', 'ten_gd', 'ten_gd2', 'Loại phiếu', 'Transaction types'),
  ('dmmagd', 'ma_gd', 'ten_gd', 'ten_gd2', 'Loại phiếu', 'Transaction types'),
  ('dmdvcs', 'ma_dvcs', 'ten_dvcs', 'ten_dvcs2', 'Danh mục đơn vị', 'Branches');
INSERT INTO reports VALUES ('QCTran', 1, 'poctqc1', 'Phiếu kiểm tra chất lượng', 'Quality check voucher');
INSERT INTO reportvars VALUES ('QCTran', '_company', 'Văn phòng công ty'), ('QCTran', '_address', '');

CREATE TEMP TABLE gcol (k varchar, v varchar, e varchar, w int, f varchar);
INSERT INTO gcol VALUES ('tag', 'Chọn', 'Select', 40, ''), ('so_ct', 'Số c.từ', 'Voucher no.', 80, ''),
  ('ngay_ct', 'Ngày c.từ', 'Date', 80, 'dd/MM/yyyy'), ('ma_kh', 'Mã khách', 'Customer', 80, ''),
  ('ten_kh', 'Tên khách', 'Customer name', 200, ''), ('ma_dvcs', 'Đơn vị', 'Branch', 60, ''),
  ('dien_giai', 'Diễn giải', 'Description', 250, ''), ('ma_vt', 'Mã vật tư', 'Item code', 90, ''),
  ('ten_vt', 'Tên vật tư', 'Item name', 200, ''), ('dvt', 'Đvt', 'Unit', 50, ''), ('ma_kho', 'Mã kho', 'Warehouse', 70, ''),
  ('ma_lo', 'Số lô', 'Lot', 90, ''), ('ma_vi_tri', 'Vị trí', 'Location', 80, ''), ('ma_vv', 'Mã sản phẩm', 'Product', 90, ''),
  ('so_luong', 'Số lượng', 'Quantity', 90, '#,##0.###'), ('QC1_ctqc.so_luong', 'SL đạt', 'Passed qty', 90, '#,##0.###'),
  ('so_luong1', 'Số lượng (ĐVT 2)', 'Quantity (unit 2)', 90, '#,##0.###'),
  ('so_luong_nhap', 'SL nhập', 'Received qty', 90, '#,##0.###'),
  ('so_luong_nhap1', 'SL nhập (ĐVT 2)', 'Received qty (unit 2)', 90, '#,##0.###'),
  ('so_luong_qc', 'SL cần kiểm', 'Qty to check', 90, '#,##0.###'),
  ('so_luong_qc2', 'SL cần kiểm (ĐVT 2)', 'Qty to check (unit 2)', 90, '#,##0.###'),
  ('so_luong_qc1', 'SL đã kiểm', 'Checked qty', 90, '#,##0.###'), ('so_luong_hong', 'SL hỏng', 'Defective qty', 90, '#,##0.###'),
  ('ty_le_hong', 'Tỷ lệ hỏng (%)', 'Defect rate (%)', 80, '#,##0.##'), ('ket_qua_qc', 'Kết quả', 'Result', 130, ''),
  ('sl_nhap', 'SL nhập kho', 'Qty to stock', 90, '#,##0.###'), ('sl_tra', 'SL trả lại', 'Qty returned', 90, '#,##0.###'),
  ('sl_ok', 'SL đạt', 'Passed qty', 90, '#,##0.###'), ('sl_ng', 'SL không đạt', 'Failed qty', 90, '#,##0.###'),
  ('ma_loi', 'Mã lỗi', 'Defect', 70, ''), ('ma_nv', 'Nhân viên KCS', 'Inspector', 90, ''),
  ('pass', 'SL đạt chuẩn', 'Pass qty', 90, '#,##0.###'), ('so_dh', 'Số đơn hàng', 'Order no.', 90, ''),
  ('so_ct_pnd', 'Số phiếu nhập', 'Receipt no.', 90, ''), ('so_ct_pr1', 'Số phiếu nhập mua', 'Purchase receipt no.', 90, ''),
  ('so_ct_pxa', 'Số phiếu xuất GC', 'Outsourcing issue no.', 90, ''), ('so_ct_pxe', 'Số phiếu xuất', 'Issue no.', 90, ''),
  ('ngay_sx', 'Ngày sản xuất', 'Production date', 85, 'dd/MM/yyyy'), ('ngay_hhsd', 'Hạn sử dụng', 'Expiry date', 85, 'dd/MM/yyyy'),
  ('t_opened', 'Chưa khớp', 'Open', 60, '#,##0.###');
INSERT INTO sysgrid (grid_id, col_name, caption_v, caption_e, width, format, col_order, visible, editable)
SELECT DISTINCT ON (g.id, c.col) g.id, c.col, d.v, d.e, d.w, d.f, c.n, 1, CASE WHEN c.col = ANY (string_to_array(g.ed, ',')) THEN 1 ELSE 0 END
FROM (VALUES
  ('QC1_ctqc', 'ma_vt,ten_vt,dvt,ma_kho,ma_lo,so_luong_nhap,so_luong_nhap1,so_luong_qc,so_luong_qc2,so_luong_qc1,so_luong,so_luong_hong,ty_le_hong,ket_qua_qc,sl_nhap,sl_tra,ma_loi,ma_nv,pass,so_dh,so_ct_pnd,so_ct_pr1,so_ct_pxa,so_ct_pxe',
    'ma_vt,dvt,ma_kho,ma_lo,so_luong_nhap,so_luong_qc,so_luong_qc2,so_luong_qc1,so_luong,so_luong_hong,ket_qua_qc,ma_loi,ma_nv,pass,so_dh'),
  ('QC1_ctloqc1', 'ma_vt,ten_vt,ma_lo,ma_vi_tri,dvt,so_luong,sl_ok,sl_ng,ket_qua_qc,sl_nhap,sl_tra,ngay_hhsd', 'so_luong,sl_ok,sl_ng,ket_qua_qc'),
  ('QRctqtgc12', 'tag,so_ct_pxa,ngay_ct,ma_vv,ma_vt,dvt,ma_kho,so_luong', 'tag'),
  ('Poctpr1', 'tag,so_ct,ngay_ct,ma_vt,ten_vt,dvt,ma_kho,ma_lo,so_luong,so_luong1', 'tag,so_luong'),
  ('QRTranPXA_list', 'tag,so_ct,ngay_ct,ma_kh,ten_kh,ma_dvcs,dien_giai', 'tag'),
  ('QCTran_list', 'tag,so_ct,ngay_ct,ma_kh,ten_kh,ma_dvcs,dien_giai', 'tag'),
  ('ItemLo', 'ma_vt,ten_vt,dvt,so_luong,t_opened', ''),
  ('ItemLoCt1', 'ma_vt,ma_lo,ma_vi_tri,so_luong,sl_ok,sl_ng,ket_qua_qc,sl_nhap,sl_tra,ngay_sx,ngay_hhsd', 'ma_lo,ma_vi_tri,so_luong,sl_ok,sl_ng,ket_qua_qc,ngay_sx,ngay_hhsd'),
  ('SO1TranQC1_ph', 'tag,so_ct,ngay_ct,ma_kh,ten_kh,dien_giai', 'tag'), ('SO1TranQC1_ct', 'tag,ma_vt,ten_vt,dvt,ma_kho,so_luong', 'tag'),
  ('PNDTranQC1_ph', 'tag,so_ct,ngay_ct,ma_kh,ten_kh,dien_giai', 'tag'), ('PNDTranQC1_ct', 'tag,ma_vt,ten_vt,dvt,ma_kho,so_luong', 'tag'),
  ('PD1TranPND_ph', 'tag,so_ct,ngay_ct,ma_kh,ten_kh,dien_giai', 'tag'), ('PD1TranPND_ct', 'tag,ma_vt,ten_vt,dvt,ma_kho,so_luong', 'tag')
) g(id, cols, ed)
CROSS JOIN LATERAL unnest(string_to_array(g.cols, ',')) WITH ORDINALITY c(col, n)
JOIN gcol d ON d.k IN (c.col, g.id || '.' || c.col)
ORDER BY g.id, c.col, length(d.k) DESC;
